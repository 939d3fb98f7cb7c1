/*
 * Declares two reply messages: SCTurnTableShowInfoRsp with an aid, a name, an itemid and an
 * itemnum, and SCTurnTableProgressiveRsp with an aid and a progressive value. All six members
 * across both are required, so each is written even when zero.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name="SCTurnTableShowInfoRsp")]
	public class SCTurnTableShowInfoRsp : IExtensible
	{
		private int _aid;
		/// <summary>
		/// name has no initializer and starts null, unlike the "" defaults used in RolePreview.
		/// </summary>
		private string _name;
		private int _itemid;
		private int _itemnum;
		
		[ProtoMember(1, IsRequired = true, Name="aid", DataFormat = DataFormat.TwosComplement)]
		public int aid
		{
			get { return _aid; }
			set { _aid = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name="name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		[ProtoMember(3, IsRequired = true, Name="itemid", DataFormat = DataFormat.TwosComplement)]
		public int itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		
		[ProtoMember(4, IsRequired = true, Name="itemnum", DataFormat = DataFormat.TwosComplement)]
		public int itemnum
		{
			get { return _itemnum; }
			set { _itemnum = value; }
		}
		private IExtension extensionObject;

		/// <summary>
		/// Unknown tags from the wire are stored in this extension object, which is created lazily.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name="SCTurnTableProgressiveRsp")]
	public class SCTurnTableProgressiveRsp : IExtensible
	{
		private int _aid;
		private int _progressive;
		
		[ProtoMember(1, IsRequired = true, Name="aid", DataFormat = DataFormat.TwosComplement)]
		public int aid
		{
			get { return _aid; }
			set { _aid = value; }
		}
		
		/// <summary>
		/// progressive is a TwosComplement int. For example, 150 encodes as the two varint bytes
		/// 0x96 0x01 after the key byte 0x10.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="progressive", DataFormat = DataFormat.TwosComplement)]
		public int progressive
		{
			get { return _progressive; }
			set { _progressive = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
