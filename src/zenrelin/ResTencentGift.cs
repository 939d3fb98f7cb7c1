/*
 * Gift record combining an ID, a name, a task id, a condition type and value, a mail id and a list
 * of AwardItemItem entries, serialized as protobuf fields 1 to 7. Integer members sit in
 * EvalueInit wrappers created with 0 and are accessed through m_value. giftname is a plain string
 * that is null until set. The item list is created once and filled in place.
 */
namespace zenrelin
{   
	[System.Serializable]
	[ProtoBuf.ProtoContract(Name = "ResTencentGift")]
	public class ResTencentGift : ProtoBuf.IExtensible {
		private string _giftname;
		private ProtoBuf.IExtension extensionObject;
		private EvalueInit _ID = new EvalueInit(0);
		private EvalueInit _taskid = new EvalueInit(0);
		private EvalueInit _cond_type = new EvalueInit(0);
		private EvalueInit _mailid = new EvalueInit(0);
		private readonly System.Collections.Generic.List<AwardItemItem> _item = new System.Collections.Generic.List<AwardItemItem>();
		/// <summary>
		/// Declared after the list but written as tag 7; its place on the wire follows the tag
		/// number.
		/// </summary>
		private EvalueInit _cond_value = new EvalueInit(0);

		public ResTencentGift()
		{
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "giftname", DataFormat = ProtoBuf.DataFormat.Default)]
		public string giftname
		{
			get { return _giftname; }
			set { _giftname = value; }
		}

		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "taskid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int taskid
		{
			get { return _taskid.m_value; }
			set { _taskid.m_value = value; }
		}

		/// <summary>
		/// Marked required, so a value of 0 is still emitted on the wire.
		/// </summary>
		[ProtoBuf.ProtoMember(4, IsRequired = true, Name = "cond_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int cond_type
		{
			get { return _cond_type.m_value; }
			set { _cond_type.m_value = value; }
		}

		[ProtoBuf.ProtoMember(5, IsRequired = true, Name = "mailid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int mailid
		{
			get { return _mailid.m_value; }
			set { _mailid.m_value = value; }
		}

		/// <summary>
		/// Optional repeated field, so a gift with no items writes no tag 6 bytes at all.
		/// </summary>
		[ProtoBuf.ProtoMember(6, Name = "item", DataFormat = ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<AwardItemItem> item
		{
			get { return _item; }
		}

		[ProtoBuf.ProtoMember(7, IsRequired = true, Name = "cond_value", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int cond_value
		{
			get { return _cond_value.m_value; }
			set { _cond_value.m_value = value; }
		}

		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
