/*
 * Defines a protobuf-net message that pairs two integer fields, type and seq, with a list of
 * 64-bit integers and a list of strings, so one shape can carry varied payloads. Serialization
 * writes each field under its ProtoMember tag rather than its name, and tags this class does not
 * declare are kept in extensionObject so they survive being decoded and written out again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NoticeClient")]
  public partial class NoticeClient : global::ProtoBuf.IExtensible
  {
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    private int _seq = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }

    /// <summary>
    /// The list has no setter, so decoding adds each element to it; decoding into an instance that
    /// already holds items appends to them instead of replacing them.
    /// </summary>
    private global::System.Collections.Generic.List<long> _ints = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(3, Name=@"ints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> ints
    {
      get { return _ints; }
    }

    private global::System.Collections.Generic.List<string> _strs = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name=@"strs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> strs
    {
      get { return _strs; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
