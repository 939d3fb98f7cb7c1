/*
 * Declares a field-less request CSGWarDuelPairs, a request CSGWarDuelUI with one int is_last_week,
 * and the reply SCGWarDuelPairs. The reply nests three list levels: turns of GWarDuelTurnPair,
 * each with groups of GWarDuelTurnGroupPair, each with pairs of GWarDuelPair that name red and
 * black by int and by string. This mirrors the shape of SCGWarDuelStatus, but the leaf here
 * carries no winner or scores.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name="CSGWarDuelPairs")]
	public class CSGWarDuelPairs : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="CSGWarDuelUI")]
	public class CSGWarDuelUI : IExtensible
	{
		private int _is_last_week;
		
		/// <summary>
		/// is_last_week is an int, not a bool, and is required, so 0 is still sent. The key byte
		/// for tag 1 is 0x08, followed by the varint value.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="is_last_week", DataFormat = DataFormat.TwosComplement)]
		public int is_last_week
		{
			get { return _is_last_week; }
			set { _is_last_week = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="GWarDuelPair")]
	public class GWarDuelPair : IExtensible
	{
		private int _red;
		/// <summary>
		/// Members are tagged red, red_name, black, black_name in that order, interleaving ints and
		/// strings. Renumbering them breaks compatibility with peers that use the current tags.
		/// </summary>
		private string _red_name;
		private int _black;
		private string _black_name;
		
		[ProtoMember(1, IsRequired = true, Name="red", DataFormat = DataFormat.TwosComplement)]
		public int red
		{
			get { return _red; }
			set { _red = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name="red_name", DataFormat = DataFormat.Default)]
		public string red_name
		{
			get { return _red_name; }
			set { _red_name = value; }
		}
		
		[ProtoMember(3, IsRequired = true, Name="black", DataFormat = DataFormat.TwosComplement)]
		public int black
		{
			get { return _black; }
			set { _black = value; }
		}
		
		[ProtoMember(4, IsRequired = true, Name="black_name", DataFormat = DataFormat.Default)]
		public string black_name
		{
			get { return _black_name; }
			set { _black_name = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name="GWarDuelTurnGroupPair")]
	public class GWarDuelTurnGroupPair : IExtensible
	{
		/// <summary>
		/// Lists at every level are get-only and created with their object, so building a reply
		/// means adding to the groups and pairs of existing instances. An empty turns list yields
		/// an empty message body.
		/// </summary>
		private readonly List<GWarDuelPair> _pairs = new List<GWarDuelPair>();
		[ProtoMember(1, Name="pairs", DataFormat = DataFormat.Default)]
		public List<GWarDuelPair> pairs
		{
			get { return _pairs; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name="GWarDuelTurnPair")]
	public class GWarDuelTurnPair : IExtensible
	{
		private readonly List<GWarDuelTurnGroupPair> _groups = new List<GWarDuelTurnGroupPair>();
		[ProtoMember(1, Name="groups", DataFormat = DataFormat.Default)]
		public List<GWarDuelTurnGroupPair> groups
		{
			get { return _groups; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name="SCGWarDuelPairs")]
	public class SCGWarDuelPairs : IExtensible
	{
		private readonly List<GWarDuelTurnPair> _turns = new List<GWarDuelTurnPair>();
		[ProtoMember(1, Name="turns", DataFormat = DataFormat.Default)]
		public List<GWarDuelTurnPair> turns
		{
			get { return _turns; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
