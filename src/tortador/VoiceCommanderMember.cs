/*
 * A protobuf-net contract for one commander entry, used as the element type of the lists in
 * SCVoiceCommanderList and SCVoiceCommanderPositionChange. Only commander_type at tag 1 and rid at
 * tag 8 are required. The six fields between them are optional and carry a DefaultValue, so
 * protobuf-net leaves them out of the bytes when they equal that default. Reading a message
 * without them keeps the initializer values, so a missing field and a default one look the same.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"VoiceCommanderMember")]
	public class VoiceCommanderMember : IExtensible
	{
		public VoiceCommanderMember() {}

		private int _commander_type;
		[ProtoMember(1, IsRequired = true, Name = @"commander_type", DataFormat = DataFormat.TwosComplement)]
        public int commander_type
        {
            get { return _commander_type; }
            set { _commander_type = value; }
        }

		/// <summary>
		/// role_name starts as the empty string rather than null. An empty role_name is skipped on
		/// write, matching its DefaultValue of "".
		/// </summary>
		private string _role_name = ""; 
		[ProtoMember(2, IsRequired = false, Name = @"role_name", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }

		/// <summary>
		/// is_online is an int, not a bool. 0 is its default and is not written, while any other
		/// value is.
		/// </summary>
		private int _is_online = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name = @"is_online", DataFormat = DataFormat.TwosComplement)]
        public int is_online
        {
            get { return _is_online; }
            set { _is_online = value; }
        }

		private int _job = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name = @"job", DataFormat = DataFormat.TwosComplement)]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }

		private int _vip = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }

		private int _level = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

		private int _avtar = default(int);
		[System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name = @"avtar", DataFormat = DataFormat.TwosComplement)]
        public int avtar
        {
            get { return _avtar; }
            set { _avtar = value; }
        }

		/// <summary>
		/// rid is required and declared last, with tag 8, so it is written on every serialize even
		/// when 0.
		/// </summary>
		private long _rid;
		[ProtoMember(8, IsRequired = true, Name = @"rid", DataFormat = DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
