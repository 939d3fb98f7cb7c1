/*
 * Combines an integer my_rank (field 1), a 64-bit our_harm (field 2), an integer boss_level (field
 * 3) and a repeated GWarSiegeGRankItem list, items (field 4), the same element type
 * SCGWarSiegeGRank carries at field 1. Scalar fields equal to 0 are not written, and the list is
 * never null. Unknown tags go to the extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarSiegeGTop")]
  public partial class SCGWarSiegeGTop : global::ProtoBuf.IExtensible
  {
    private int _my_rank = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"my_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int my_rank
    {
      get { return _my_rank; }
      set { _my_rank = value; }
    }

    /// <summary>
    /// Kept as a long; for example 5,000,000,000 exceeds the int range yet encodes as a five-byte
    /// varint after the key byte 0x10.
    /// </summary>
    private long _our_harm = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"our_harm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long our_harm
    {
      get { return _our_harm; }
      set { _our_harm = value; }
    }

    private int _boss_level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"boss_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int boss_level
    {
      get { return _boss_level; }
      set { _boss_level = value; }
    }

    /// <summary>
    /// Each item is written after the scalar fields, in list order, as a separate length-prefixed
    /// record under tag 4.
    /// </summary>
    private global::System.Collections.Generic.List<GWarSiegeGRankItem> _items = new global::System.Collections.Generic.List<GWarSiegeGRankItem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GWarSiegeGRankItem> items
    {
      get { return _items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
