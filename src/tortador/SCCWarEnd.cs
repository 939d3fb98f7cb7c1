/*
 * Models a protobuf-net message of one optional bool and three repeated nested-message lists. The
 * bool is written only when true, as tag 0x08 then 0x01, so false and missing decode alike. Each
 * list element is length-delimited under its own field number, and the lists are filled on read by
 * appending, so decoding into an instance that already holds entries mixes old and new items.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCWarEnd")]
  public partial class SCCWarEnd : global::ProtoBuf.IExtensible
  {
    private bool _is_win = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_win", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_win
    {
      get { return _is_win; }
      set { _is_win = value; }
    }

    private global::System.Collections.Generic.List<CWarKillInfo> _red_kill = new global::System.Collections.Generic.List<CWarKillInfo>();
    /// <summary>
    /// red_kill and blue_kill share an element type but sit at fields 2 and 3, so swapping those
    /// numbers would swap the lists on decode.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"red_kill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CWarKillInfo> red_kill
    {
      get { return _red_kill; }
    }

    private global::System.Collections.Generic.List<CWarKillInfo> _blue_kill = new global::System.Collections.Generic.List<CWarKillInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"blue_kill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CWarKillInfo> blue_kill
    {
      get { return _blue_kill; }
    }

    private global::System.Collections.Generic.List<CWarEndCountry> _country = new global::System.Collections.Generic.List<CWarEndCountry>();
    [global::ProtoBuf.ProtoMember(4, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CWarEndCountry> country
    {
      get { return _country; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
