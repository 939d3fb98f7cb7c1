/*
 * Holds the point and money price of one skill level-up as a protobuf-net message, and lets a
 * PlayerSkillLvUpInfo row stand wherever such a price is expected by way of an implicit
 * conversion.
 */
namespace zenrelin
{
  /// <summary>
  /// What one skill level-up costs.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerSkillCost")]
  public partial class PlayerSkillCost : global::ProtoBuf.IExtensible
  {
    public PlayerSkillCost() {}

    private EvalueInit _costPoint = new EvalueInit(0);
    /// <summary>
    /// Tag 1, written as a varint; IsRequired makes protobuf-net write it even when it holds 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"costPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int costPoint
    {
      get { return _costPoint.m_value; }
      set { _costPoint.m_value = value; }
    }

    private EvalueInit _costMoney = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"costMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int costMoney
    {
      get { return _costMoney.m_value; }
      set { _costMoney.m_value = value; }
    }

    /// <summary>The cost part of a skill level-up row (PlayerSkillLevelUp.skill holds those).</summary>
    public static implicit operator PlayerSkillCost(PlayerSkillLvUpInfo info)
    {
      // A null row converts to null, not to a zero cost, so a caller reading costPoint from the
      // result must check for null first.
      if (info == null)
        return null;
      // Each conversion builds a new object and copies only the two costs from the row.
      PlayerSkillCost cost = new PlayerSkillCost();
      cost.costPoint = info.costPoint;
      cost.costMoney = info.costMoney;
      return cost;
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
