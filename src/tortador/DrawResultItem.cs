/*
 * Protobuf-net message for a single id and count pair at tags 1 and 2. Both default to zero, and
 * unknown tags go to an extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// One item a lottery draw gave: its id and count.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DrawResultItem")]
  public partial class DrawResultItem : global::ProtoBuf.IExtensible
  {
    public DrawResultItem() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// num uses plain varint encoding. A count of 1 takes one byte after its key, 200 takes two,
    /// and zero is omitted entirely because it equals the default.
    /// </summary>
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
