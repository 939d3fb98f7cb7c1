/*
 * Protobuf-net message with two bools, is_success and is_diamond, and two ints, my_rank and
 * need_level, under tags 1 to 4. Each is optional with a zero or false default. Only non-default
 * values reach the wire, so a message whose members are all default encodes to zero bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCountryKingElectVoteRsp")]
  public partial class SCCountryKingElectVoteRsp : global::ProtoBuf.IExtensible
  {
    private bool _is_success = default(bool);
    /// <summary>
    /// A false is_success is omitted, so a reader cannot tell an explicit false from a peer that
    /// never set the field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_success
    {
      get { return _is_success; }
      set { _is_success = value; }
    }

    private int _my_rank = default(int);
    /// <summary>
    /// TwosComplement varint: a my_rank of 1 encodes as one byte, 300 as two, and any negative
    /// value as ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"my_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int my_rank
    {
      get { return _my_rank; }
      set { _my_rank = value; }
    }

    private bool _is_diamond = default(bool);
    /// <summary>
    /// Bools encode as varint 0 or 1, and here only true is sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_diamond
    {
      get { return _is_diamond; }
      set { _is_diamond = value; }
    }

    private int _need_level = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"need_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int need_level
    {
      get { return _need_level; }
      set { _need_level = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
