/*
 * Declares GWarDuelFight, a record with red and black rid, name, job and score members plus a
 * winner, a fight_score and a time. Also declares SCGWarDuelFightPush, which pairs a round and two
 * totals with a repeated list of those records. SCGWarDuelRoundRst lists the same GWarDuelFight
 * type, so changing its tags changes both messages.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace tortador
{
	[Serializable, ProtoContract(Name="GWarDuelFight")]
	public class GWarDuelFight : IExtensible
	{
		private int _red_rid;
		/// <summary>
		/// There is no initializer, so red_name starts null even though its member is required. A
		/// string is written as a length-prefixed UTF-8 field.
		/// </summary>
		private string _red_name;
		private int _black_rid;
		private string _black_name;
		private int _winner;
		private int _fight_score;
		private int _red_job;
		private int _black_job;
		private int _red_score;
		private int _black_score;
		private int _time;
		
		/// <summary>
		/// Tags 1 through 6 are required and always written, even when zero. The key byte for tag 1
		/// as a varint is (1 &lt;&lt; 3) | 0 = 0x08.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="red_rid", DataFormat = DataFormat.TwosComplement)]
		public int red_rid
		{
			get { return _red_rid; }
			set { _red_rid = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name="red_name", DataFormat = DataFormat.Default)]
		public string red_name
		{
			get { return _red_name; }
			set { _red_name = value; }
		}
		
		[ProtoMember(3, IsRequired = true, Name="black_rid", DataFormat = DataFormat.TwosComplement)]
		public int black_rid
		{
			get { return _black_rid; }
			set { _black_rid = value; }
		}
		
		[ProtoMember(4, IsRequired = true, Name="black_name", DataFormat = DataFormat.Default)]
		public string black_name
		{
			get { return _black_name; }
			set { _black_name = value; }
		}
		
		[ProtoMember(5, IsRequired = true, Name="winner", DataFormat = DataFormat.TwosComplement)]
		public int winner
		{
			get { return _winner; }
			set { _winner = value; }
		}
		
		[ProtoMember(6, IsRequired = true, Name="fight_score", DataFormat = DataFormat.TwosComplement)]
		public int fight_score
		{
			get { return _fight_score; }
			set { _fight_score = value; }
		}
		
		/// <summary>
		/// DefaultValue(0) together with IsRequired = false means protobuf-net omits red_job when
		/// it is 0. A reader that sees no field 7 leaves it at 0, so 0 and absent cannot be told
		/// apart.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name="red_job", DataFormat = DataFormat.TwosComplement)]
		public int red_job
		{
			get { return _red_job; }
			set { _red_job = value; }
		}
		
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(8, IsRequired = false, Name="black_job", DataFormat = DataFormat.TwosComplement)]
		public int black_job
		{
			get { return _black_job; }
			set { _black_job = value; }
		}
		
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(9, IsRequired = false, Name="red_score", DataFormat = DataFormat.TwosComplement)]
		public int red_score
		{
			get { return _red_score; }
			set { _red_score = value; }
		}
		
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(10, IsRequired = false, Name="black_score", DataFormat = DataFormat.TwosComplement)]
		public int black_score
		{
			get { return _black_score; }
			set { _black_score = value; }
		}
		
		/// <summary>
		/// time follows the same optional rule as tags 7 to 10: a value of 0 is not sent.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(11, IsRequired = false, Name="time", DataFormat = DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private IExtension extensionObject;

		/// <summary>
		/// Hands protobuf-net the storage for fields whose tags this class does not declare,
		/// creating it only when createIfMissing is true. This lets unknown fields survive a
		/// read-then-write round trip.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name="SCGWarDuelFightPush")]
	public class SCGWarDuelFightPush : IExtensible
	{
		private int _round;
		private int _red_score;
		private int _black_score;
		/// <summary>
		/// The get-only list lives with the instance, so callers add entries with rst.Add rather
		/// than assigning. An empty list produces no field-4 bytes at all.
		/// </summary>
		private readonly List<GWarDuelFight> _rst = new List<GWarDuelFight>();
		
		[ProtoMember(1, IsRequired = true, Name="round", DataFormat = DataFormat.TwosComplement)]
		public int round
		{
			get { return _round; }
			set { _round = value; }
		}
		
		[ProtoMember(2, IsRequired = true, Name="red_score", DataFormat = DataFormat.TwosComplement)]
		public int red_score
		{
			get { return _red_score; }
			set { _red_score = value; }
		}
		
		[ProtoMember(3, IsRequired = true, Name="black_score", DataFormat = DataFormat.TwosComplement)]
		public int black_score
		{
			get { return _black_score; }
			set { _black_score = value; }
		}
		[ProtoMember(4, Name="rst", DataFormat = DataFormat.Default)]
		public List<GWarDuelFight> rst
		{
			get { return _rst; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
