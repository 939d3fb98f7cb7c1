/*
 * Protobuf-net message of a required int Type, StartTime and EndTime, each read and written
 * through the m_value of its own EvalueInit wrapper.
 */
namespace zenrelin 
{
	using ProtoBuf;
	using System;
	
	[Serializable, ProtoContract(Name="ResSkillSceneDisappear")]
	public class ResSkillSceneDisappear : IExtensible
	{
        private EvalueInit _Type = new EvalueInit(0);
		[ProtoMember(1, IsRequired = true, Name="Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type.m_value; }
			set { _Type.m_value = value;}
		}
		
        /// <summary>
        /// No unit or bounds are enforced on the times; the defaults, StartTime 0 and EndTime 0,
        /// are both still written because the members are required.
        /// </summary>
        private EvalueInit _StartTime = new EvalueInit(0);
		[ProtoMember(2, IsRequired = true, Name="StartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StartTime
		{
			get { return _StartTime.m_value; }
			set { _StartTime.m_value = value;}
		}
		
        private EvalueInit _EndTime = new EvalueInit(0);
		[ProtoMember(3, IsRequired = true, Name="EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int EndTime
		{
			get { return _EndTime.m_value; }
			set { _EndTime.m_value = value;}
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
