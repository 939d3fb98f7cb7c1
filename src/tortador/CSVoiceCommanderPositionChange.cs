/*
 * A protobuf-net message with one required field, change_type, and two optional ones,
 * new_commander_type and rid. protobuf-net writes each optional field only when it differs from
 * its DefaultValue.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"CSVoiceCommanderPositionChange")]
	public class CSVoiceCommanderPositionChange : IExtensible
	{
		public CSVoiceCommanderPositionChange() {}

		private int _change_type;
		[ProtoMember(1, IsRequired = true, Name = @"change_type", DataFormat = DataFormat.TwosComplement)]
        public int change_type
        {
            get { return _change_type; }
            set { _change_type = value; }
        }

		private int _new_commander_type = default(int);
		/// <summary>
		/// Optional with a DefaultValue of 0, so a value of 0 is not written. A reader that finds
		/// no tag 2 leaves the field at 0, which makes zero and absent look the same.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"new_commander_type", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
        public int new_commander_type
        {
            get { return _new_commander_type; }
            set { _new_commander_type = value; }
        }

		private long _rid = default(long);
		/// <summary>
		/// The same rule as tag 2 applies here for a long: a rid of 0 is skipped on write and reads
		/// back as 0.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = @"rid", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(long))]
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
