/*
 * Declares two small reply messages: SCGWarGMTime with one required int time, and
 * SCGWarDuelRoleNum with required red and black ints.
 */
using System;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name="SCGWarGMTime")]
	public class SCGWarGMTime : IExtensible
	{
		private int _time;
		
		/// <summary>
		/// time is required, so it is always sent even at 0. As a TwosComplement varint, a value up
		/// to 127 fits in one byte, while 300 needs two.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="time", DataFormat = DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name="SCGWarDuelRoleNum")]
	public class SCGWarDuelRoleNum : IExtensible
	{
		private int _red;
		private int _black;
		
		/// <summary>
		/// Both ints are required and written in tag order, red then black.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="red", DataFormat = DataFormat.TwosComplement)]
		public int red
		{
			get { return _red; }
			set { _red = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name="black", DataFormat = DataFormat.TwosComplement)]
		public int black
		{
			get { return _black; }
			set { _black = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
