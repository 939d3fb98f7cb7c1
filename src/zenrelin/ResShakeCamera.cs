/*
 * Protobuf-net message with a repeated int Time list (field 1) and a required int Value (field 2)
 * stored in an EvalueInit wrapper.
 */
namespace zenrelin 
{
	using ProtoBuf;
	using System;
	using System.Collections.Generic;	
	
	[Serializable, ProtoContract(Name="ResShakeCamera")]
	public class ResShakeCamera : IExtensible
	{
		private readonly List<int> _Time = new List<int>();
		private EvalueListInt _TimeEvalue = new EvalueListInt();
		[ProtoMember(1, Name="Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> Time
		{
			// An empty _Time is returned as is, so decoding can add to it; once filled, the first
			// read creates _TimeEvalue from it, and later reads return its m_value.
			get 
            { 
                if(_Time.Count == 0)
                    return _Time;

                if(_TimeEvalue.m_value.Count == 0)
                    _TimeEvalue = new EvalueListInt(_Time);

                return _TimeEvalue.m_value; 
            }
		}
		
		
		private EvalueInit _Value = new EvalueInit(0);
		[ProtoMember(2, IsRequired = true, Name="Value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Value
		{
			get { return _Value.m_value; }
			set { _Value.m_value = value;}
		}
		
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
