/*
 * Holds an optional int at field 1 and a repeated int list at field 2 in a protobuf-net message;
 * the int is skipped while zero and the list is created up front.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCasketInfoRsp")]
  public partial class SCCasketInfoRsp : global::ProtoBuf.IExtensible
  {
    private int _weekId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"weekId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int weekId
    {
      get { return _weekId; }
      set { _weekId = value; }
    }

    private global::System.Collections.Generic.List<int> _dayIds = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Not packed, so dayIds [1, 2, 3] encodes as 0x10 0x01 0x10 0x02 0x10 0x03, one tag per entry;
    /// negative entries take ten bytes each.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"dayIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> dayIds
    {
      get { return _dayIds; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
