/*
 * Defines an ActiveReward row (an ID and a num with a list of Item) and ResActiveRewardList, whose
 * list holds those rows, for protobuf-net to read. The two ints sit in EvalueInit wrappers that
 * the properties read and write through m_value, and the reward list is filled in place as entries
 * arrive.
 */
namespace zenrelin
{
  /// <summary>
  /// A reward of the daily activity points: the points it needs and what it gives.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActiveReward")]
  public partial class ActiveReward : global::ProtoBuf.IExtensible
  {
    public ActiveReward() {}

    /// <summary>
    /// Created once with 0 and never replaced; setting ID writes only the wrapper's m_value.
    /// </summary>
    private EvalueInit _ID = new EvalueInit(0);
    /// <summary>
    /// ID is always written, even when it is 0, since the member is required and has no
    /// DefaultValue.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    private EvalueInit _num = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }

    /// <summary>
    /// Read-only field: protobuf-net calls Add on this same list for each field-3 entry, so merging
    /// into an already filled object appends to the rewards rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Item> _reward = new global::System.Collections.Generic.List<Item>();
    [global::ProtoBuf.ProtoMember(3, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Item> reward
    {
      get { return _reward; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ActiveReward table: one ActiveReward per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResActiveRewardList")]
  public partial class ResActiveRewardList : global::ProtoBuf.IExtensible
  {
    public ResActiveRewardList() {}

    private readonly global::System.Collections.Generic.List<ActiveReward> _list = new global::System.Collections.Generic.List<ActiveReward>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActiveReward> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
