/*
 * Protobuf-net message of three required ints, Start, End and Last; each is held in an EvalueInit
 * wrapper and written even when 0.
 */
namespace zenrelin 
{
	using ProtoBuf;
	using System;
	
	[Serializable, ProtoContract(Name="ResSkillDisplayBulletTime")]
	public class ResSkillDisplayBulletTime : IExtensible
	{
        /// <summary>
        /// Nothing checks that Start comes before End or ties Last to their difference; for example
        /// Start 500 with End 200 is stored and sent as given.
        /// </summary>
        private EvalueInit _Start = new EvalueInit(0);
		[ProtoMember(1, IsRequired = true, Name="Start", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Start
		{
			get { return _Start.m_value; }
			set { _Start.m_value = value;}
		}
		
		private EvalueInit _End = new EvalueInit(0);
		[ProtoMember(2, IsRequired = true, Name="End", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int End
		{
			get { return _End.m_value; }
			set { _End.m_value = value;}
		}
		
		private EvalueInit _Last = new EvalueInit(0);
		[ProtoMember(3, IsRequired = true, Name="Last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Last
		{
			get { return _Last.m_value; }
			set { _Last.m_value = value;}
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
