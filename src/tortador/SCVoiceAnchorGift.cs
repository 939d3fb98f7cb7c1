/*
 * A protobuf-net message with three required fields: int id at tag 1, long rid at tag 2 and string
 * name at tag 3. Its id tag matches CSVoiceAnchorGift, while rid and name also appear in
 * VoiceAnchorInfo, at tags 3 and 4 there.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"SCVoiceAnchorGift")]
	public class SCVoiceAnchorGift : IExtensible
	{
		public SCVoiceAnchorGift() {}

		private int _id;
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

		private long _rid;
		[ProtoMember(2, IsRequired = true, Name = @"rid", DataFormat = DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }

		/// <summary>
		/// There is no initializer, so name is null on a new instance.
		/// </summary>
		private string _name;
		[ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
