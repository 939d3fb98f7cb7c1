/*
 * Defines an AnchorGift row (an ID, a name and a list of Item named cost) and ResAnchorGiftList
 * holding those rows, for protobuf-net to read. ID goes through an EvalueInit wrapper's m_value,
 * name is a plain string, and cost and list are fixed lists that reading adds to.
 */
namespace zenrelin
{
  /// <summary>
  /// A gift that can be sent to an anchor, with its price.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AnchorGift")]
  public partial class AnchorGift : global::ProtoBuf.IExtensible
  {
    public AnchorGift() {}

    /// <summary>
    /// The wrapper is made once with 0; the ID property reads and sets its m_value and never swaps
    /// the wrapper.
    /// </summary>
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    private string _name = "";
    /// <summary>
    /// Required, so name is always written, an empty string included, and still appears in the
    /// output as field 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private readonly global::System.Collections.Generic.List<Item> _cost = new global::System.Collections.Generic.List<Item>();
    [global::ProtoBuf.ProtoMember(3, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Item> cost
    {
      get { return _cost; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The AnchorGift table: one AnchorGift per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResAnchorGiftList")]
  public partial class ResAnchorGiftList : global::ProtoBuf.IExtensible
  {
    public ResAnchorGiftList() {}

    /// <summary>
    /// Rows keep the order they had in the message; nothing here indexes them by ID, so two rows
    /// with the same ID both stay in the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AnchorGift> _list = new global::System.Collections.Generic.List<AnchorGift>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AnchorGift> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
