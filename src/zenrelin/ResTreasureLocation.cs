/*
 * Describes a ResTreasureLocation row with four wrapped ints and one nested RTBornPos message, and
 * a ResTreasureLocationList that holds such rows under tag 1. The ints are stored in EvalueInit
 * wrappers reached through m_value, while the RTBornPos member is a plain reference. Every int tag
 * is required, so each one is written on encode even when it is zero.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
	[Serializable, ProtoContract(Name="ResTreasureLocation")]
	public class ResTreasureLocation : IExtensible
	{
		/// <summary>
		/// Unlike the wrapped ints, this field starts as null until it is set or decoded.
		/// </summary>
		private RTBornPos _bornPos0;
		private IExtension extensionObject;
		private EvalueInit _ID = new EvalueInit(0);
		private EvalueInit _scene = new EvalueInit(0);
		private EvalueInit _randCountry = new EvalueInit(0);
		private EvalueInit _OpenLevel = new EvalueInit(0);
		[ProtoMember(1, IsRequired=true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		[ProtoMember(2, IsRequired=true, Name=@"scene", DataFormat = DataFormat.TwosComplement)]
		public int scene
		{
			get { return _scene.m_value; }
			set { _scene.m_value = value; }
		}

		[ProtoMember(3, IsRequired=true, Name=@"randCountry", DataFormat = DataFormat.TwosComplement)]
		public int randCountry
		{
			get { return _randCountry.m_value; }
			set { _randCountry.m_value = value; }
		}

		/// <summary>
		/// Encoded as a length-delimited nested message; Default is the format protobuf-net uses
		/// for message types.
		/// </summary>
		[ProtoMember(4, IsRequired=true, Name=@"bornPos0", DataFormat = DataFormat.Default)]
		public RTBornPos bornPos0
		{
			get { return _bornPos0; }
			set { _bornPos0 = value; }
		}

		[ProtoMember(5, IsRequired=true, Name=@"OpenLevel", DataFormat = DataFormat.TwosComplement)]
		public int OpenLevel
		{
			get { return _OpenLevel.m_value; }
			set { _OpenLevel.m_value = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="ResTreasureLocationList")]
	public class ResTreasureLocationList : IExtensible
	{
		private IExtension extensionObject;
		/// <summary>
		/// Readonly and get-only, so decoded rows are appended to this same list instance.
		/// </summary>
		private readonly List<ResTreasureLocation> _list = new List<ResTreasureLocation>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResTreasureLocation> list
		{ 
			get { return _list; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
