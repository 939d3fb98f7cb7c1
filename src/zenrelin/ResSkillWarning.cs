/*
 * Protobuf-net message of six required ints (Target, ScaleX, ScaleZ, Type, StartTime and EndTime),
 * each stored in the m_value of its own EvalueInit wrapper. Wire fields with no matching member
 * are kept in an extension store.
 */
namespace zenrelin 
{
	using ProtoBuf;
	using System;
	
	[Serializable, ProtoContract(Name="ResSkillWarning")]
	public class ResSkillWarning : IExtensible
	{
		private EvalueInit _Target = new EvalueInit(0);
		[ProtoMember(1, IsRequired = true, Name="Target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Target
		{
			get { return _Target.m_value; }
			set { _Target.m_value = value;}
		}
		
		/// <summary>
		/// ScaleX and ScaleZ are whole numbers on the wire, and nothing here converts them; the
		/// contract has no Y scale member.
		/// </summary>
		private EvalueInit _ScaleX = new EvalueInit(0);
		[ProtoMember(2, IsRequired = true, Name="ScaleX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ScaleX
		{
			get { return _ScaleX.m_value; }
			set { _ScaleX.m_value = value;}
		}
		
		private EvalueInit _ScaleZ = new EvalueInit(0);
		[ProtoMember(3, IsRequired = true, Name="ScaleZ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ScaleZ
		{
			get { return _ScaleZ.m_value; }
			set { _ScaleZ.m_value = value;}
		}
		
		private EvalueInit _Type = new EvalueInit(0);
		[ProtoMember(4, IsRequired = true, Name="Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type.m_value; }
			set { _Type.m_value = value;}
		}
		
		/// <summary>
		/// Neither time is checked against the other; a 0 is still written because the member is
		/// required, and a negative value takes ten bytes as a TwosComplement varint.
		/// </summary>
		private EvalueInit _StartTime = new EvalueInit(0);
		[ProtoMember(5, IsRequired = true, Name="StartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int StartTime
		{
			get { return _StartTime.m_value; }
			set { _StartTime.m_value = value;}
		}
		
		private EvalueInit _EndTime = new EvalueInit(0);
		[ProtoMember(6, IsRequired = true, Name="EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
