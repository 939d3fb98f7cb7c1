/*
 * A protobuf-net message with two required ints, anchor_input_time at tag 1 and anchor_input_times
 * at tag 2, plus a required nested VoiceAnchorInfo at tag 3.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"SCVoiceINfo")]
	public class SCVoiceINfo : IExtensible
	{
		public SCVoiceINfo() {}

		private int _anchor_input_time;
		[ProtoMember(1, IsRequired = true, Name = @"anchor_input_time", DataFormat = DataFormat.TwosComplement)]
        public int anchor_input_time
        {
            get { return _anchor_input_time; }
            set { _anchor_input_time = value; }
        }

		/// <summary>
		/// This is a separate field from anchor_input_time despite the near-identical name. The two
		/// use distinct tags, so mixing them up changes which tag a value goes to.
		/// </summary>
		private int _anchor_input_times;
		[ProtoMember(2, IsRequired = true, Name = @"anchor_input_times", DataFormat = DataFormat.TwosComplement)]
        public int anchor_input_times
        {
            get { return _anchor_input_times; }
            set { _anchor_input_times = value; }
        }

		/// <summary>
		/// anchor is null on a new instance until it is set or read.
		/// </summary>
		private VoiceAnchorInfo _anchor;
		[ProtoMember(3, IsRequired = true, Name = @"anchor", DataFormat = DataFormat.Default)]
        public VoiceAnchorInfo anchor
        {
            get { return _anchor; }
            set { _anchor = value; }
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
