/*
 * Carries a protobuf-net message pairing an optional int and an optional long with a repeated
 * nested-message list and an optional bool. Scalars and the bool are written only when nonzero or
 * true, so an add of false reads back the same as a missing field 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChanllengeBuff")]
  public partial class SCChanllengeBuff : global::ProtoBuf.IExtensible
  {
    private int _pet_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }

    private long _rid = default(long);
    /// <summary>
    /// As a long varint at field 2, an rid of 1000 encodes as 0x10 0xE8 0x07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private global::System.Collections.Generic.List<BuffInfo> _buff = new global::System.Collections.Generic.List<BuffInfo>();
    /// <summary>
    /// Filled by appending on read; an empty list writes no bytes for field 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BuffInfo> buff
    {
      get { return _buff; }
    }

    private bool _add = default(bool);
    /// <summary>
    /// When true, this encodes as 0x20 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool add
    {
      get { return _add; }
      set { _add = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
