/*
 * A protobuf-net message with one required new_commander_type at tag 1.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"SCVoiceCommanderPosChangeNotice")]
	public class SCVoiceCommanderPosChangeNotice : IExtensible
	{
		public SCVoiceCommanderPosChangeNotice() {}

		/// <summary>
		/// The field is declared long here, while CSVoiceCommanderPositionChange and
		/// VoiceCommanderMember use int for their commander fields. For values that fit in an int,
		/// the varint bytes are the same.
		/// </summary>
		private long _new_commander_type;
		[ProtoMember(1, IsRequired = true, Name = @"new_commander_type", DataFormat = DataFormat.TwosComplement)]
        public long new_commander_type
        {
            get { return _new_commander_type; }
            set { _new_commander_type = value; }
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
