/*
 * Holds one rune slot entry of an ordered request as three optional int members, pos, hole and id,
 * on tags 1 to 3, each written as a two's complement varint.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// One rune (fu wen) in an ordered equip or unequip request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FuwenAscOrderItem")]
  public partial class FuwenAscOrderItem : global::ProtoBuf.IExtensible
  {
    public FuwenAscOrderItem() {}

    private int _pos = default(int);
    /// <summary>
    /// The DefaultValue of zero matches the implicit one, so a zero pos is skipped when writing and
    /// a reader that finds no tag 1 keeps zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }

    private int _hole = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hole", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hole
    {
      get { return _hole; }
      set { _hole = value; }
    }

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// Created only on demand; it keeps tags this class does not declare, so a read followed by a
    /// write passes them through.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
