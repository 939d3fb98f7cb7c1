/*
 * A protocol buffer message combining a nested card message at tag 1 with two ints, level and exp,
 * at tags 2 and 3.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"phalanxSpace")]
  public partial class phalanxSpace : global::ProtoBuf.IExtensible
  {
    public phalanxSpace() {}

    /// <summary>
    /// Null by default and omitted from the wire while null. When set, it is written as a
    /// length-delimited submessage under tag 1.
    /// </summary>
    private global::tortador.CardInfo_one _card = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"card", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.CardInfo_one card
    {
      get { return _card; }
      set { _card = value; }
    }
    private int _level = default(int);
    /// <summary>
    /// level and exp use plain varint encoding, so small positive values take one byte each after
    /// the key and negative values take ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
