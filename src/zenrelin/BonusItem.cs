/*
 * Holds a pair of ints, vip and bonusValue, as required fields 1 and 2 of the BonusItem protobuf
 * message, each kept in an EvalueInit wrapper that the property reads and writes through m_value.
 */
namespace zenrelin
{
  /// <summary>
  /// The extra reward of a VIP level for an activity.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BonusItem")]
  public partial class BonusItem : global::ProtoBuf.IExtensible
  {
    public BonusItem() {}

    private EvalueInit _vip = new EvalueInit(0);
    /// <summary>
    /// Required, so vip is written even when it is 0, and a reader always finds field 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip
    {
      get { return _vip.m_value; }
      set { _vip.m_value = value; }
    }

    private EvalueInit _bonusValue = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bonusValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bonusValue
    {
      get { return _bonusValue.m_value; }
      set { _bonusValue.m_value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
