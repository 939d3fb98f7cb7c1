/*
 * Protobuf-net contract of five optional integers, space_id, level, exp, low_space and beast, on
 * tags 1 to 5, each varint-encoded and dropped from the output when it is 0. It is the element
 * type of the results list in SCPhalanxAutoSpaceUpRsp, so a batch carries one of these per entry.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPhalanxSpaceUpRsp")]
  public partial class SCPhalanxSpaceUpRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Because zero is the declared default, a space_id of 0 is never sent and cannot be
    /// distinguished from an absent one.
    /// </summary>
    private int _space_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"space_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int space_id
    {
      get { return _space_id; }
      set { _space_id = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// An exp of 250 encodes as key 0x18 then varint bytes 0xFA 0x01, since 250 needs more than
    /// seven bits.
    /// </summary>
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    private int _low_space = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"low_space", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int low_space
    {
      get { return _low_space; }
      set { _low_space = value; }
    }

    private int _beast = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"beast", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beast
    {
      get { return _beast; }
      set { _beast = value; }
    }

    /// <summary>
    /// Holds fields read from the wire that this contract has no member for; it is created only
    /// when protobuf-net asks with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
