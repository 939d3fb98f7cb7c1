/*
 * Protobuf-net message for one effect entry: string Type and BoneName, two repeated int lists
 * (Time and BuffId) and five int fields. The ints are held in EvalueInit wrappers, and both lists
 * share the same two-stage getter. Wire fields with no matching member go to the extension store.
 */
namespace zenrelin 
{
	using ProtoBuf;
	using System;
	using System.Collections.Generic;	
	
	[Serializable, ProtoContract(Name="ResEffect")]
	public class ResEffect : IExtensible
	{
		
		/// <summary>
		/// Strings are plain fields with no wrapper and start as null, while each EvalueInit member
		/// starts at 0.
		/// </summary>
		private string _Type;
		[ProtoMember(1, IsRequired = true, Name="Type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Type
		{
			get { return _Type; }
			set { _Type = value;}
		}
		
		
		private readonly List<int> _Time = new List<int>();
		private EvalueListInt _TimeEvalue = new EvalueListInt();
		/// <summary>
		/// Not required and not packed, so each element is written as its own field-2 entry and an
		/// empty list writes nothing.
		/// </summary>
		[ProtoMember(2, Name="Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> Time
		{
			// Returns _Time itself while it is empty, which is where decoding appends items; once
			// it is filled, the first read wraps it in a new EvalueListInt, and later reads return
			// that wrapper's m_value, so edits made through this property from then on go to the
			// wrapper's list.
			get 
            { 
                if(_Time.Count == 0)
                    return _Time;

                if(_TimeEvalue.m_value.Count == 0)
                    _TimeEvalue = new EvalueListInt(_Time);

                return _TimeEvalue.m_value; 
            }
		}
		
		
		private EvalueInit _Position = new EvalueInit(0);
		[ProtoMember(3, IsRequired = true, Name="Position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Position
		{
			get { return _Position.m_value; }
			set { _Position.m_value = value;}
		}
		
		
		private string _BoneName;
		[ProtoMember(4, IsRequired = true, Name="BoneName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string BoneName
		{
			get { return _BoneName; }
			set { _BoneName = value;}
		}
		
		
		private EvalueInit _IsRepeat = new EvalueInit(0);
		[ProtoMember(5, IsRequired = true, Name="IsRepeat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int IsRepeat
		{
			get { return _IsRepeat.m_value; }
			set { _IsRepeat.m_value = value;}
		}
		
		
		private EvalueInit _disappear = new EvalueInit(0);
		[ProtoMember(6, IsRequired = true, Name="disappear", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int disappear
		{
			get { return _disappear.m_value; }
			set { _disappear.m_value = value;}
		}
		
		
		private readonly List<int> _BuffId = new List<int>();
		private EvalueListInt _BuffIdEvalue = new EvalueListInt();
		[ProtoMember(7, Name="BuffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> BuffId
		{
			// Same pattern as Time: after decoding three IDs, the first read builds _BuffIdEvalue
			// because its m_value is still empty, and the next reads reuse it.
			get 
            { 
                if(_BuffId.Count == 0)
                    return _BuffId;

                if(_BuffIdEvalue.m_value.Count == 0)
                    _BuffIdEvalue = new EvalueListInt(_BuffId);

                return _BuffIdEvalue.m_value; 
            }
		}
		
		
		private EvalueInit _IsThroughResist = new EvalueInit(0);
		[ProtoMember(8, IsRequired = true, Name="IsThroughResist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int IsThroughResist
		{
			get { return _IsThroughResist.m_value; }
			set { _IsThroughResist.m_value = value;}
		}
		
		
		private EvalueInit _IsRemove = new EvalueInit(0);
		[ProtoMember(9, IsRequired = true, Name="IsRemove", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int IsRemove
		{
			get { return _IsRemove.m_value; }
			set { _IsRemove.m_value = value;}
		}
		
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
