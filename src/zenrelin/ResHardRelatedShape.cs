/*
 * Protobuf-net message pairing two required ints, HardType and HardValue; each is held in an
 * EvalueInit wrapper whose m_value the properties read and write.
 */
namespace zenrelin 
{
	using ProtoBuf;
	using System;
	
	[Serializable, ProtoContract(Name="ResHardRelatedShape")]
	public class ResHardRelatedShape : IExtensible
	{
		private EvalueInit _HardType = new EvalueInit(0);
		[ProtoMember(1, IsRequired = true, Name="HardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int HardType
		{
			get { return _HardType.m_value; }
			set { _HardType.m_value = value;}
		}
		
		private EvalueInit _HardValue = new EvalueInit(0);
		[ProtoMember(2, IsRequired = true, Name="HardValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int HardValue
		{
			get { return _HardValue.m_value; }
			set { _HardValue.m_value = value;}
		}
						
		/// <summary>
		/// Holds fields the contract has no member for; Extensible.GetExtensionObject creates it on
		/// demand only when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
