/*
 * Protobuf-net message holding StartTime, EndTime and an int State, each kept in an EvalueInit
 * wrapper; all three are required, so each is serialised even at 0.
 */
namespace zenrelin 
{
	using ProtoBuf;
	using System;
	
	[Serializable, ProtoContract(Name="ResSkillDisplayWeaponAnim")]
	public class ResSkillDisplayWeaponAnim : IExtensible
	{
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
		
        /// <summary>
        /// State is a plain int with no enum or range check here; an unset value is written as 0.
        /// </summary>
        private EvalueInit _State = new EvalueInit(0);
		[ProtoMember(3, IsRequired = true, Name="State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int State
		{
			get { return _State.m_value; }
			set { _State.m_value = value;}
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
