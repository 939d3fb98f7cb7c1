/*
 * Declares three nested protobuf-net messages. ResFlowersPrizeList wraps a repeated list of
 * ResFlowersPrize. Each ResFlowersPrize carries ID, text, title and sender ints plus two repeated
 * PrizeItem lists, and each PrizeItem is an id and a num. Ints are kept in EvalueInit wrappers and
 * exposed through m_value. Every list is get-only and created along with its object, so decoding
 * and callers add to the same instance instead of replacing it.
 */
namespace zenrelin
{
    
	[global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="PrizeItem")]
    public class PrizeItem : global::ProtoBuf.IExtensible
	{
        /// <summary>
        /// Tags 1 and 2 are the wire identity of id and num; renumbering them breaks existing
        /// encoded data.
        /// </summary>
        private EvalueInit _id = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        /// <summary>
        /// num starts at 0 through its wrapper and, as a required member, is written even when
        /// still 0.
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
	
	/// <summary>
	/// A prize record for one ID. text, title and sender are declared as ints, so they decode as
	/// plain numbers.
	/// </summary>
	[global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResFlowersPrize")]
    public class ResFlowersPrize : global::ProtoBuf.IExtensible
	{
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        /// <summary>
        /// Tag 2. This list is never null and never reassigned. An empty list simply means no
        /// entries were encoded, because a repeated field with no elements writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PrizeItem> _prizeitem = new global::System.Collections.Generic.List<PrizeItem>();
        [global::ProtoBuf.ProtoMember(2, Name="prizeitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PrizeItem> prizeitem
        {
            get { return _prizeitem; }
        }
        private EvalueInit _text = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="text", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int text
        {
            get { return _text.m_value; }
            set { _text.m_value = value; }
        }
        private EvalueInit _title = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int title
        {
            get { return _title.m_value; }
            set { _title.m_value = value; }
        }
        private EvalueInit _sender = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="sender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sender
        {
            get { return _sender.m_value; }
            set { _sender.m_value = value; }
        }
        /// <summary>
        /// Tag 6 uses the same PrizeItem type as prizeitem but is a separate list, so a caller must
        /// add to whichever of the two it means.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PrizeItem> _guildprizeitem = new global::System.Collections.Generic.List<PrizeItem>();
        [global::ProtoBuf.ProtoMember(6, Name="guildprizeitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PrizeItem> guildprizeitem
        {
            get { return _guildprizeitem; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
    /// <summary>
    /// Top-level container. Decoding one of these yields the ResFlowersPrize entries in the order
    /// they appear in the stream.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResFlowersPrizeList")]
    public class ResFlowersPrizeList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<ResFlowersPrize> _list = new global::System.Collections.Generic.List<ResFlowersPrize>();
        [global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResFlowersPrize> list
        {
            get { return _list; }
        }
        /// <summary>
        /// Keeps unknown fields for round trips. The store is created lazily only when
        /// createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
