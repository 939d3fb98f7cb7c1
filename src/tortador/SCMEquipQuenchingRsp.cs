/*
 * Defines a protobuf-net message that pairs one optional MEquip under tag 1 with an int id under
 * tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCMEquipQuenchingRsp")]
  public partial class SCMEquipQuenchingRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Stays null when tag 1 is absent, so a reader must check it before dereferencing it.
    /// </summary>
    private MEquip _delMEquips = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"delMEquips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MEquip delMEquips
    {
      get { return _delMEquips; }
      set { _delMEquips = value; }
    }

    private int _id = default(int);
    /// <summary>
    /// Written with TwosComplement, so a negative id takes a ten-byte varint; 0 matches the
    /// declared default and is left off the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
