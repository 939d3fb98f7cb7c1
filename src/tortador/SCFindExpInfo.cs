/*
 * A protobuf-net message with two required ints, fall_out_level at tag 1 and day_level at tag 3.
 * Between them, at tag 2, sits a repeated list of FindExpTimes.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace tortador
{
	[Serializable, ProtoContract(Name = @"SCFindExpInfo")]
	public class SCFindExpInfo : IExtensible
	{
		public SCFindExpInfo() {}

		private int _fall_out_level;
		[ProtoMember(1, IsRequired = true, Name = @"fall_out_level", DataFormat = DataFormat.TwosComplement)]
        public int fall_out_level
        {
            get { return _fall_out_level; }
            set { _fall_out_level = value; }
        }

		/// <summary>
		/// The list is readonly and never null, and protobuf-net adds each decoded FindExpTimes to
		/// it. Merging into a reused instance therefore adds to the items already present.
		/// </summary>
		private readonly List<FindExpTimes> _times = new List<FindExpTimes>();
		[ProtoMember(2, Name = @"times", DataFormat = DataFormat.Default)]
        public List<FindExpTimes> times
        {
            get { return _times; }
        }

		private int _day_level;
		[ProtoMember(3, IsRequired = true, Name = @"day_level", DataFormat = DataFormat.TwosComplement)]
        public int day_level
        {
            get { return _day_level; }
            set { _day_level = value; }
        }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
