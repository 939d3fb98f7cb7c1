/*
 * Protobuf-net message holding StartTime, EndTime and Range as required ints in EvalueInit
 * wrappers, with unrecognised wire fields kept in an extension store.
 */
namespace zenrelin 
{
	using ProtoBuf;
	using System;
	
	[Serializable, ProtoContract(Name="ResSkillDisplayCameraMove")]
	public class ResSkillDisplayCameraMove : IExtensible
	{
        /// <summary>
        /// StartTime and EndTime are stored without any ordering check, and both default to 0, so
        /// an unset pair is encoded as two explicit zeros because IsRequired forces them out.
        /// </summary>
        private EvalueInit _StartTime = new EvalueInit(0);
		[ProtoMember(1, IsRequired = true, Name="StartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StartTime
		{
			get { return _StartTime.m_value; }
			set { _StartTime.m_value = value;}
		}
		
        private EvalueInit _EndTime = new EvalueInit(0);
		[ProtoMember(2, IsRequired = true, Name="EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int EndTime
		{
			get { return _EndTime.m_value; }
			set { _EndTime.m_value = value;}
		}
		
        private EvalueInit _Range = new EvalueInit(0);
		[ProtoMember(3, IsRequired = true, Name="Range", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Range
		{
			get { return _Range.m_value; }
			set { _Range.m_value = value;}
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
