/*
 * Holds protobuf-net records for sending flowers. ResSendFlowersList wraps a list of
 * ResSendFlower. Each ResSendFlower has an ID, a cost id and cost amount, a list of FlowerItem
 * entries, a VIPneed value and a CharmValue. Each FlowerItem pairs an id with a num. Int values
 * are stored in EvalueInit wrappers and exposed as plain ints through m_value. The item list is
 * get-only and created together with its record.
 */
namespace zenrelin
{
  
	[global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="FlowerItem")]
    public class FlowerItem : global::ProtoBuf.IExtensible
	{
        /// <summary>
        /// FlowerItem has the same id/num shape and tags as PrizeItem but is a distinct contract,
        /// so a value of one cannot go into a list typed for the other.
        /// </summary>
        private EvalueInit _id = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        /// <summary>
        /// num reads 0 until set and is written even at 0 because it is required.
        /// </summary>
        private EvalueInit _num = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResSendFlower")]
    public class ResSendFlower : global::ProtoBuf.IExtensible
	{
     	private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        
        /// <summary>
        /// costid and costnum are separate required members with tags 2 and 3, and both read 0
        /// until set.
        /// </summary>
        private EvalueInit _costid = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="costid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int costid
        {
            get { return _costid.m_value; }
            set { _costid.m_value = value; }
        }
        
        private EvalueInit _costnum = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="costnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int costnum
        {
            get { return _costnum.m_value; }
            set { _costnum.m_value = value; }
        }
        /// <summary>
        /// Repeated FlowerItem entries, one sub-message per element. An empty list writes nothing,
        /// and the list itself is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FlowerItem> _item = new global::System.Collections.Generic.List<FlowerItem>();
        [global::ProtoBuf.ProtoMember(4, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FlowerItem> item
        {
            get { return _item; }
        }
        
        /// <summary>
        /// VIPneed and CharmValue start at 0 like the other wrapped ints, and this type checks no
        /// range on them.
        /// </summary>
        private EvalueInit _VIPneed = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="VIPneed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int VIPneed
        {
            get { return _VIPneed.m_value; }
            set { _VIPneed.m_value = value; }
        }
        private EvalueInit _CharmValue = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="CharmValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CharmValue
        {
            get { return _CharmValue.m_value; }
            set { _CharmValue.m_value = value; }
        }
        /// <summary>
        /// Keeps unrecognized fields for round trips. The store is created only when requested.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
    
    /// <summary>
    /// Container whose tag 1 repeats one ResSendFlower per entry, kept in stream order.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResSendFlowersList")]
    public class ResSendFlowersList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<ResSendFlower> _list = new global::System.Collections.Generic.List<ResSendFlower>();
        [global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResSendFlower> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
