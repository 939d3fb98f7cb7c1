/*
 * Protobuf-net message with the same three-int layout of Type, StartTime and EndTime, each stored
 * in an EvalueInit wrapper and written even when 0.
 */
namespace zenrelin 
{
	using ProtoBuf;
	using System;
	
	[Serializable, ProtoContract(Name="ResSkillPositionMove")]
	public class ResSkillPositionMove : IExtensible
	{
        private EvalueInit _Type = new EvalueInit(0);
		[ProtoMember(1, IsRequired = true, Name="Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type.m_value; }
			set { _Type.m_value = value;}
		}
		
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
		
		/// <summary>
		/// protobuf-net keeps fields it has no member for in this store; GetExtensionObject creates
		/// it only when createIfMissing is true and otherwise may return null.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
