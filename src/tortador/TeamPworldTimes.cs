/*
 * Defines a protobuf-net message pairing pworld_id at tag 1 with times at tag 2. Both are optional
 * varint integers that are omitted when zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamPworldTimes")]
  public partial class TeamPworldTimes : global::ProtoBuf.IExtensible
  {
    private int _pworld_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pworld_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pworld_id
    {
      get { return _pworld_id; }
      set { _pworld_id = value; }
    }

    /// <summary>
    /// A times value of 5 is written as the key byte 0x10 followed by 0x05. Zero writes nothing and
    /// reads back as zero.
    /// </summary>
    private int _times = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }

    /// <summary>
    /// Holds fields from the wire that this class does not declare, so they survive a read followed
    /// by a write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
