/*
 * Protobuf-net contract carrying the level and low_space integers under tags 1 and 2, the same tag
 * numbers SCPhalanxDataRsp uses for those two names, plus a store for undeclared fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPhalanxLevelUpRsp")]
  public partial class SCPhalanxLevelUpRsp : global::ProtoBuf.IExtensible
  {
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// Tag 2 with varint wire type gives key byte 0x10; a value of 0 is not written at all, and a
    /// missing field leaves 0.
    /// </summary>
    private int _low_space = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"low_space", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int low_space
    {
      get { return _low_space; }
      set { _low_space = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
