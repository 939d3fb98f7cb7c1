/*
 * Declares two protobuf-net message contracts: CSGWarDuelRoundRst carries a turn and a round, and
 * SCGWarDuelRoundRst carries red_score, black_score and a repeated list of GWarDuelFight entries.
 * GWarDuelFight is declared in SCGWarDuelFightPush.cs in the same namespace.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
	[Serializable, ProtoContract(Name="CSGWarDuelRoundRst")]
	public class CSGWarDuelRoundRst : IExtensible
	{
		private int _turn;
		private int _round;
		
		/// <summary>
		/// IsRequired = true makes protobuf-net write turn even when it is 0. TwosComplement
		/// encodes it as a plain varint, so a negative value such as -1 takes ten bytes on the
		/// wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="turn", DataFormat = DataFormat.TwosComplement)]
		public int turn
		{
			get { return _turn; }
			set { _turn = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name="round", DataFormat = DataFormat.TwosComplement)]
		public int round
		{
			get { return _round; }
			set { _round = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name="SCGWarDuelRoundRst")]
	public class SCGWarDuelRoundRst : IExtensible
	{
		private int _red_score;
		private int _black_score;
		/// <summary>
		/// Readonly and never null. With no setter, deserialization appends each decoded field-3
		/// GWarDuelFight to this same list instance.
		/// </summary>
		private readonly List<GWarDuelFight> _rst = new List<GWarDuelFight>();
		
		[ProtoMember(1, IsRequired = true, Name="red_score", DataFormat = DataFormat.TwosComplement)]
		public int red_score
		{
			get { return _red_score; }
			set { _red_score = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name="black_score", DataFormat = DataFormat.TwosComplement)]
		public int black_score
		{
			get { return _black_score; }
			set { _black_score = value; }
		}
		[ProtoMember(3, Name="rst", DataFormat = DataFormat.Default)]
		public List<GWarDuelFight> rst
		{
			get { return _rst; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
