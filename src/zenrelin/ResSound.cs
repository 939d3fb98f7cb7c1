/*
 * Protobuf-net message describing a sound by a string Name plus int Time and IsRepeat, with the
 * ints held in EvalueInit wrappers.
 */
namespace zenrelin 
{
	using ProtoBuf;
	using System;
	
	[Serializable, ProtoContract(Name="ResSound")]
	public class ResSound : IExtensible
	{
		
		private string _Name;
		[ProtoMember(1, IsRequired = true, Name="Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value;}
		}
		
		
		/// <summary>
		/// Unlike the list-valued Time members of other messages, Time here is a single int;
		/// IsRepeat is an int too, with no restriction to 0 or 1.
		/// </summary>
		private EvalueInit _Time = new EvalueInit(0);
		[ProtoMember(2, IsRequired = true, Name="Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Time
		{
			get { return _Time.m_value; }
			set { _Time.m_value = value;}
		}
		
		
		private EvalueInit _IsRepeat = new EvalueInit(0);
		[ProtoMember(3, IsRequired = true, Name="IsRepeat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int IsRepeat
		{
			get { return _IsRepeat.m_value; }
			set { _IsRepeat.m_value = value;}
		}
		
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
