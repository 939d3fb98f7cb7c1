/*
 * Declares a request message with no fields, CSGWarDuelStatus, and a four-level reply.
 * SCGWarDuelStatus holds a list of GWarDuelTurnStatus, each holds a list of
 * GWarDuelGropTurnStatus, and each of those holds a list of GWarDuelGropTurnPairStatus rows. Each
 * row names red and black by int and by string, with a winner and optional scores. Every list is a
 * get-only, pre-created field, so reading a message fills the nested lists by appending rather
 * than replacing them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace tortador
{
	/// <summary>
	/// With no members the body is empty, so serializing a fresh instance yields zero bytes unless
	/// extension data was captured.
	/// </summary>
	[Serializable, ProtoContract(Name="CSGWarDuelStatus")]
	public class CSGWarDuelStatus : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name="GWarDuelGropTurnPairStatus")]
	public class GWarDuelGropTurnPairStatus : IExtensible
	{
		private int _red;
		private int _black;
		private int _winner;
		private string _red_name;
		private string _black_name;
		private int _red_score;
		private int _black_score;
		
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
		
		[ProtoMember(3, IsRequired = true, Name="winner", DataFormat = DataFormat.TwosComplement)]
		public int winner
		{
			get { return _winner; }
			set { _winner = value; }
		}
		
		[ProtoMember(4, IsRequired = true, Name="red_name", DataFormat = DataFormat.Default)]
		public string red_name
		{
			get { return _red_name; }
			set { _red_name = value; }
		}
		
		[ProtoMember(5, IsRequired = true, Name="black_name", DataFormat = DataFormat.Default)]
		public string black_name
		{
			get { return _black_name; }
			set { _black_name = value; }
		}
		
		/// <summary>
		/// Scores at tags 6 and 7 are optional with default 0, unlike tags 1 to 5. A zero score is
		/// therefore left off the wire, while red, black and winner are sent even at 0.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name="red_score", DataFormat = DataFormat.TwosComplement)]
		public int red_score
		{
			get { return _red_score; }
			set { _red_score = value; }
		}
		
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name="black_score", DataFormat = DataFormat.TwosComplement)]
		public int black_score
		{
			get { return _black_score; }
			set { _black_score = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name="GWarDuelGropTurnStatus")]
	public class GWarDuelGropTurnStatus : IExtensible
	{
		/// <summary>
		/// This is repeated tag 1 with DataFormat.Default, so each pair status is written as its
		/// own length-prefixed sub-message. List order is the order on the wire.
		/// </summary>
		private readonly List<GWarDuelGropTurnPairStatus> _status = new List<GWarDuelGropTurnPairStatus>();
		[ProtoMember(1, Name="status", DataFormat = DataFormat.Default)]
		public List<GWarDuelGropTurnPairStatus> status
		{
			get { return _status; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name="GWarDuelTurnStatus")]
	public class GWarDuelTurnStatus : IExtensible
	{
		private readonly List<GWarDuelGropTurnStatus> _groups = new List<GWarDuelGropTurnStatus>();
		[ProtoMember(1, Name="groups", DataFormat = DataFormat.Default)]
		public List<GWarDuelGropTurnStatus> groups
		{
			get { return _groups; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name="SCGWarDuelStatus")]
	public class SCGWarDuelStatus : IExtensible
	{
		/// <summary>
		/// This is the top of the nesting: index into turns, then groups, then status to reach one
		/// pair. A reply with no turns serializes to an empty body.
		/// </summary>
		private readonly List<GWarDuelTurnStatus> _turns = new List<GWarDuelTurnStatus>();
		[ProtoMember(1, Name="turns", DataFormat = DataFormat.Default)]
		public List<GWarDuelTurnStatus> turns
		{
			get { return _turns; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
