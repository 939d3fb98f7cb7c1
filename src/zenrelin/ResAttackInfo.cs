/*
 * Protobuf-net message with an int ID (field 1), a repeated int Time list (field 2) and an int
 * RepeatTime (field 3); each int lives in the m_value of its own EvalueInit wrapper.
 */
namespace zenrelin 
{
	using ProtoBuf;
	using System;
	using System.Collections.Generic;	
	
	[Serializable, ProtoContract(Name="ResAttackInfo")]
	public class ResAttackInfo : IExtensible
	{
		private EvalueInit _ID = new EvalueInit(0);
		[ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value;}
		}
		
		
		private readonly List<int> _Time = new List<int>();
		private EvalueListInt _TimeEvalue = new EvalueListInt();
		[ProtoMember(2, Name="Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> Time
		{
			// protobuf-net fills a setter-less list by adding to what the getter returns, so an
			// empty _Time is handed out as is; once it holds items, the first read builds
			// _TimeEvalue from it and later reads return _TimeEvalue.m_value instead.
			get 
            { 
                if(_Time.Count == 0)
                    return _Time;

                if(_TimeEvalue.m_value.Count == 0)
                    _TimeEvalue = new EvalueListInt(_Time);

                return _TimeEvalue.m_value; 
            }
		}
		
		
		private EvalueInit _RepeatTime = new EvalueInit(0);
		[ProtoMember(3, IsRequired = true, Name="RepeatTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RepeatTime
		{
			get { return _RepeatTime.m_value; }
			set { _RepeatTime.m_value = value;}
		}
		
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
