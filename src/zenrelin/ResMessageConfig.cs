/*
 * Defines protobuf-net message contracts for five pet tables: ResPet, ResPethole, ResPetModel,
 * ResPetSkill and ResPetWash. Each row class has a matching ...List class whose only member,
 * repeated field 1, gathers every row of a payload, so a whole table is read from one message.
 * Scalar numbers are kept in EvalueInit and EvalueFloat holder objects and reached through their
 * m_value. The int lists ResPet.inbornskill and ResPetSkill.buff are handed out through an
 * EvalueListInt once they contain values. Every class also keeps a protobuf-net extension store,
 * and field numbers, not property names, identify data on the wire.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.IO;
namespace zenrelin
{

	/// <summary>
	/// One pet row spanning field numbers 1 to 46. Every scalar here is marked IsRequired, so
	/// protobuf-net writes it even when it is zero or empty. The four list members (item, sound,
	/// inbornskill, randomskill) have no setter; the serializer fills them in place through their
	/// getters.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResPet")]
	public class ResPet : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net builds an instance with this parameterless constructor, so the field
		/// initializers below have already created every holder before any member is assigned from
		/// the stream.
		/// </summary>
		public ResPet() {}
		
		/// <summary>
		/// Each scalar lives in a holder created when the field is initialized, so the property
		/// never meets a null holder. The getter and setter only read and write the holder's
		/// m_value and do no checking of their own.
		/// </summary>
		private EvalueInit _ID = new EvalueInit(0);
		/// <summary>
		/// TwosComplement writes the int as an ordinary varint. For example, 5 takes one byte, 300
		/// takes two bytes, and any negative value takes ten bytes because it is sign-extended to
		/// 64 bits.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}
		/// <summary>
		/// Strings are plain fields with no holder, so they stay null until they are assigned or
		/// read from the stream. DataFormat.Default writes them as length-prefixed UTF-8.
		/// </summary>
		private string _name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private EvalueInit _petseries = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="petseries", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int petseries
		{
			get { return _petseries.m_value; }
			set { _petseries.m_value = value; }
		}
		private string _headicon;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="headicon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string headicon
		{
			get { return _headicon; }
			set { _headicon = value; }
		}
		private string _describe;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string describe
		{
			get { return _describe; }
			set { _describe = value; }
		}
		private EvalueInit _limitlevel = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="limitlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int limitlevel
		{
			get { return _limitlevel.m_value; }
			set { _limitlevel.m_value = value; }
		}
		private EvalueInit _callupitem = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="callupitem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int callupitem
		{
			get { return _callupitem.m_value; }
			set { _callupitem.m_value = value; }
		}
		/// <summary>
		/// Repeated field 8 is get-only: protobuf-net adds each decoded Item to this existing list.
		/// Reading a second message into the same instance therefore appends to the list rather
		/// than replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Item> _item = new global::System.Collections.Generic.List<Item>();
		[global::ProtoBuf.ProtoMember(8, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Item> item
		{
			get { return _item; }
		}
  
		private EvalueInit _variationmintimes = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="variationmintimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int variationmintimes
		{
			get { return _variationmintimes.m_value; }
			set { _variationmintimes.m_value = value; }
		}
		private EvalueInit _variationmaxtimes = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="variationmaxtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int variationmaxtimes
		{
			get { return _variationmaxtimes.m_value; }
			set { _variationmaxtimes.m_value = value; }
		}
		private EvalueInit _variationrate = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="variationrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int variationrate
		{
			get { return _variationrate.m_value; }
			set { _variationrate.m_value = value; }
		}
		private EvalueInit _monsterid = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name="monsterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int monsterid
		{
			get { return _monsterid.m_value; }
			set { _monsterid.m_value = value; }
		}
		/// <summary>
		/// FixedSize encodes the float as a 32-bit value, so it always takes four bytes whatever
		/// the number is. The value is held in an EvalueFloat and reached through m_value, in the
		/// same way as the int holders.
		/// </summary>
		private EvalueFloat _modelsize = new EvalueFloat(0f);
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name="modelsize", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float modelsize
		{
			get { return _modelsize.m_value; }
			set { _modelsize.m_value = value; }
		}
		private EvalueFloat _modelUIsize = new EvalueFloat(0f);
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name="modelUIsize", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float modelUIsize
		{
			get { return _modelUIsize.m_value; }
			set { _modelUIsize.m_value = value; }
		}
		/// <summary>
		/// physicalrate is a fixed-size float while magicrate at field 16 is a varint int. Changing
		/// either type changes how existing data for that field number is decoded.
		/// </summary>
		private EvalueFloat _physicalrate = new EvalueFloat(0f);
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name="physicalrate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float physicalrate
		{
			get { return _physicalrate.m_value; }
			set { _physicalrate.m_value = value; }
		}
		private EvalueInit _magicrate = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name="magicrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magicrate
		{
			get { return _magicrate.m_value; }
			set { _magicrate.m_value = value; }
		}
		private string _information;
		[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name="information", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string information
		{
			get { return _information; }
			set { _information = value; }
		}
		/// <summary>
		/// Each sound entry is written as its own length-prefixed string under field 18. Entries
		/// keep the order they had in the stream, and empty strings are kept as entries.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _sound = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(18, Name="sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> sound
		{
			get { return _sound; }
		}
  
		/// <summary>
		/// Raw backing list. protobuf-net appends decoded field-19 values here, because the getter
		/// below returns this very list while it is empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _inbornskill = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// Wrapper that the getter builds from _inbornskill and then hands out once the raw list
		/// has content.
		/// </summary>
		private EvalueListInt _inbornskillEvalue = new EvalueListInt();
		/// <summary>
		/// Without IsPacked, each element is written as its own tag and varint. A list of three
		/// skill ids therefore produces three separate field-19 entries.
		/// </summary>
		[global::ProtoBuf.ProtoMember(19, Name="inbornskill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> inbornskill
		{
			get
			{
				// An empty raw list is returned as it is and never wrapped. This is the path the
				// deserializer uses to reach _inbornskill and add the first value to it.
				if(_inbornskill.Count == 0)
				{
					return _inbornskill;
				}

				// The test is on the wrapper's count, not on a flag. For example, after decoding
				// ids 7 and 12, the first read builds a new EvalueListInt from that two-item list
				// and later reads reuse it. If the list handed out is later emptied, the next read
				// rebuilds the wrapper from _inbornskill.
				if(_inbornskillEvalue.m_value.Count == 0)
				{
					_inbornskillEvalue = new EvalueListInt(_inbornskill);
				}

				// Once _inbornskill has any item, callers and the serializer get the wrapper's
				// m_value rather than _inbornskill itself. Code that changes the returned list is
				// working on the wrapper's list.
				return _inbornskillEvalue.m_value;
			}
		}
		/// <summary>
		/// Get-only repeated field 20, filled in place by the deserializer in the same way as item.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RandomSkill> _randomskill = new global::System.Collections.Generic.List<RandomSkill>();
		[global::ProtoBuf.ProtoMember(20, Name="randomskill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RandomSkill> randomskill
		{
			get { return _randomskill; }
		}
  
		/// <summary>
		/// Nothing relates attackmin to attackmax, or any of the min/max pairs from 21 to 28. The
		/// setters store whatever they are given, so a row whose min exceeds its max is kept
		/// exactly as read.
		/// </summary>
		private EvalueInit _attackmin = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(21, IsRequired = true, Name="attackmin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackmin
		{
			get { return _attackmin.m_value; }
			set { _attackmin.m_value = value; }
		}
		private EvalueInit _attackmax = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(22, IsRequired = true, Name="attackmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attackmax
		{
			get { return _attackmax.m_value; }
			set { _attackmax.m_value = value; }
		}
		private EvalueInit _HPmin = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(23, IsRequired = true, Name="HPmin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int HPmin
		{
			get { return _HPmin.m_value; }
			set { _HPmin.m_value = value; }
		}
		private EvalueInit _HPmax = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(24, IsRequired = true, Name="HPmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int HPmax
		{
			get { return _HPmax.m_value; }
			set { _HPmax.m_value = value; }
		}
		private EvalueInit _defensemin = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(25, IsRequired = true, Name="defensemin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int defensemin
		{
			get { return _defensemin.m_value; }
			set { _defensemin.m_value = value; }
		}
		private EvalueInit _defensemax = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(26, IsRequired = true, Name="defensemax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int defensemax
		{
			get { return _defensemax.m_value; }
			set { _defensemax.m_value = value; }
		}
		private EvalueInit _magicDefensemin = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(27, IsRequired = true, Name="magicDefensemin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magicDefensemin
		{
			get { return _magicDefensemin.m_value; }
			set { _magicDefensemin.m_value = value; }
		}
		private EvalueInit _magicDefensemax = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(28, IsRequired = true, Name="magicDefensemax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magicDefensemax
		{
			get { return _magicDefensemax.m_value; }
			set { _magicDefensemax.m_value = value; }
		}
		private EvalueInit _speed = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(29, IsRequired = true, Name="speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int speed
		{
			get { return _speed.m_value; }
			set { _speed.m_value = value; }
		}
		/// <summary>
		/// skillnum (30) and skillnummax (35) are independent stored values; no code here compares
		/// them or limits one by the other.
		/// </summary>
		private EvalueInit _skillnum = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(30, IsRequired = true, Name="skillnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillnum
		{
			get { return _skillnum.m_value; }
			set { _skillnum.m_value = value; }
		}
		private EvalueInit _refineitemid = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(31, IsRequired = true, Name="refineitemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int refineitemid
		{
			get { return _refineitemid.m_value; }
			set { _refineitemid.m_value = value; }
		}
		private EvalueInit _refineitemnum = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(32, IsRequired = true, Name="refineitemnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int refineitemnum
		{
			get { return _refineitemnum.m_value; }
			set { _refineitemnum.m_value = value; }
		}
		private EvalueInit _petstage = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(33, IsRequired = true, Name="petstage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int petstage
		{
			get { return _petstage.m_value; }
			set { _petstage.m_value = value; }
		}
		private string _animalCtrlName;
		[global::ProtoBuf.ProtoMember(34, IsRequired = true, Name="animalCtrlName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string animalCtrlName
		{
			get { return _animalCtrlName; }
			set { _animalCtrlName = value; }
		}
		private EvalueInit _skillnummax = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(35, IsRequired = true, Name="skillnummax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillnummax
		{
			get { return _skillnummax.m_value; }
			set { _skillnummax.m_value = value; }
		}
		private EvalueInit _rank = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(36, IsRequired = true, Name="rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rank
		{
			get { return _rank.m_value; }
			set { _rank.m_value = value; }
		}
		private EvalueInit _openpurchase = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(37, IsRequired = true, Name="openpurchase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int openpurchase
		{
			get { return _openpurchase.m_value; }
			set { _openpurchase.m_value = value; }
		}
		private EvalueInit _needitemnum = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(38, IsRequired = true, Name="needitemnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int needitemnum
		{
			get { return _needitemnum.m_value; }
			set { _needitemnum.m_value = value; }
		}
		private EvalueInit _needpeeragelevel = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(39, IsRequired = true, Name="needpeeragelevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int needpeeragelevel
		{
			get { return _needpeeragelevel.m_value; }
			set { _needpeeragelevel.m_value = value; }
		}
		private EvalueInit _variationpetid = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(40, IsRequired = true, Name="variationpetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int variationpetid
		{
			get { return _variationpetid.m_value; }
			set { _variationpetid.m_value = value; }
		}
		private EvalueInit _type = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(41, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type.m_value; }
			set { _type.m_value = value; }
		}
		private EvalueInit _score = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(42, IsRequired = true, Name="score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int score
		{
			get { return _score.m_value; }
			set { _score.m_value = value; }
		}
		/// <summary>
		/// Fields 43 to 46 are single values kept apart from the min/max ranges at 21 to 28.
		/// Nothing in this class derives one from the other.
		/// </summary>
		private EvalueInit _attack = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(43, IsRequired = true, Name="attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attack
		{
			get { return _attack.m_value; }
			set { _attack.m_value = value; }
		}
		private EvalueInit _HP = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(44, IsRequired = true, Name="HP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int HP
		{
			get { return _HP.m_value; }
			set { _HP.m_value = value; }
		}
		private EvalueInit _defense = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(45, IsRequired = true, Name="defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int defense
		{
			get { return _defense.m_value; }
			set { _defense.m_value = value; }
		}
		private EvalueInit _magicDefense = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(46, IsRequired = true, Name="magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magicDefense
		{
			get { return _magicDefense.m_value; }
			set { _magicDefense.m_value = value; }
		}
		
		/// <summary>
		/// Starts as null. protobuf-net stores fields whose numbers this contract does not declare
		/// in this object, and writes them back out when the instance is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit IExtensible member. Extensible.GetExtensionObject creates the store on demand
		/// only when createIfMissing is true; otherwise it returns the current value, which may
		/// still be null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Table wrapper for pet rows. Each field-1 entry in the payload becomes one ResPet, appended
	/// in stream order.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResPetList")]
	public class ResPetList : global::ProtoBuf.IExtensible
	{
		public ResPetList() {}
		
		/// <summary>
		/// Readonly and get-only, so the list instance never changes. Deserializing twice into the
		/// same ResPetList appends the second table's rows after the first.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ResPet> _list = new global::System.Collections.Generic.List<ResPet>();
		[global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResPet> list
		{
			get { return _list; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Two-field row, with an ID and a level. Both fields are required varint ints.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResPethole")]
	public class ResPethole : global::ProtoBuf.IExtensible
	{
		public ResPethole() {}
		
		/// <summary>
		/// Held in an EvalueInit created with 0, like every int in these classes, and reached only
		/// through m_value.
		/// </summary>
		private EvalueInit _ID = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}
		private EvalueInit _level = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level.m_value; }
			set { _level.m_value = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Collects every ResPethole from repeated field 1 into one list, in the same way as
	/// ResPetList.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResPetholeList")]
	public class ResPetholeList : global::ProtoBuf.IExtensible
	{
		public ResPetholeList() {}
		
		private readonly global::System.Collections.Generic.List<ResPethole> _list = new global::System.Collections.Generic.List<ResPethole>();
		[global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResPethole> list
		{
			get { return _list; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Row with six required varint ints: ID, exp, HP, attack, defense and magicDefense. Its field
	/// numbers (1 to 6) are independent of the numbers that fields with the same names have in
	/// ResPet.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResPetModel")]
	public class ResPetModel : global::ProtoBuf.IExtensible
	{
		public ResPetModel() {}
		
		private EvalueInit _ID = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}
		/// <summary>
		/// exp is a plain int, so with varint encoding any value from 0 up to int.MaxValue fits;
		/// larger totals would need a different type and wire format.
		/// </summary>
		private EvalueInit _exp = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp.m_value; }
			set { _exp.m_value = value; }
		}
		private EvalueInit _HP = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="HP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int HP
		{
			get { return _HP.m_value; }
			set { _HP.m_value = value; }
		}
		private EvalueInit _attack = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attack
		{
			get { return _attack.m_value; }
			set { _attack.m_value = value; }
		}
		private EvalueInit _defense = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int defense
		{
			get { return _defense.m_value; }
			set { _defense.m_value = value; }
		}
		private EvalueInit _magicDefense = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magicDefense
		{
			get { return _magicDefense.m_value; }
			set { _magicDefense.m_value = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Wrapper whose repeated field 1 holds the ResPetModel rows.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResPetModelList")]
	public class ResPetModelList : global::ProtoBuf.IExtensible
	{
		public ResPetModelList() {}
		
		private readonly global::System.Collections.Generic.List<ResPetModel> _list = new global::System.Collections.Generic.List<ResPetModel>();
		[global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResPetModel> list
		{
			get { return _list; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Skill row: fields 1 to 6 are required or repeated, while fields 7 to 10 are optional with a
	/// default of zero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResPetSkill")]
	public class ResPetSkill : global::ProtoBuf.IExtensible
	{
		public ResPetSkill() {}
		
		private EvalueInit _ID = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}
		private string _icon;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		/// <summary>
		/// name and describ are plain string fields, so they stay null until they are assigned or
		/// read from the stream.
		/// </summary>
		private string _name;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private EvalueInit _quality = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int quality
		{
			get { return _quality.m_value; }
			set { _quality.m_value = value; }
		}
		private string _describ;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="describ", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string describ
		{
			get { return _describ; }
			set { _describ = value; }
		}
		/// <summary>
		/// Raw backing list for field 6, filled by the deserializer while it is still empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _buff = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// Wrapper built from _buff once that list has content, the same scheme as
		/// ResPet.inbornskill.
		/// </summary>
		private EvalueListInt _buffEvalue = new EvalueListInt();
		[global::ProtoBuf.ProtoMember(6, Name="buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> buff
		{
			get 
			{
				// While _buff is empty, the raw list itself is returned, so protobuf-net can
				// append decoded buff ids into it.
				if(_buff.Count == 0)
				{
					return _buff;
				}
				// The wrapper is rebuilt from _buff whenever its own list reports zero items. This
				// happens on the first read after decoding, and again if a caller has emptied the
				// list that was handed out.
				if(_buffEvalue.m_value.Count == 0)
				{
					_buffEvalue = new EvalueListInt(_buff);
				}
				
				// After the first wrapped read, this returns the wrapper's list rather than _buff,
				// so later reads and writes go through EvalueListInt.
				return _buffEvalue.m_value;
			}
		}
		/// <summary>
		/// The holder starts at 0, the same value the DefaultValue attribute declares. A payload
		/// without field 7 therefore reads back as 0.
		/// </summary>
		private EvalueInit _score = new EvalueInit(0);
		/// <summary>
		/// With IsRequired false and DefaultValue 0, protobuf-net leaves the field out when it is
		/// 0. Fields 8 to 10 below follow the same rule.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int score
		{
			get { return _score.m_value; }
			set { _score.m_value = value; }
		}
		private EvalueInit _type = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type.m_value; }
			set { _type.m_value = value; }
		}
		/// <summary>
		/// series and stage are optional in this class, unlike petseries and petstage in ResPet,
		/// which are required. A zero here is never put on the wire.
		/// </summary>
		private EvalueInit _series = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="series", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int series
		{
			get { return _series.m_value; }
			set { _series.m_value = value; }
		}
		private EvalueInit _stage = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int stage
		{
			get { return _stage.m_value; }
			set { _stage.m_value = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Wrapper whose repeated field 1 holds every ResPetSkill row, in stream order.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResPetSkillList")]
	public class ResPetSkillList : global::ProtoBuf.IExtensible
	{
		public ResPetSkillList() {}
		
		private readonly global::System.Collections.Generic.List<ResPetSkill> _list = new global::System.Collections.Generic.List<ResPetSkill>();
		[global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResPetSkill> list
		{
			get { return _list; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Row with an ID, an abilitymin/abilitymax pair and a rate, all required varint ints.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResPetWash")]
	public class ResPetWash : global::ProtoBuf.IExtensible
	{
		public ResPetWash() {}
		
		private EvalueInit _ID = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}
		/// <summary>
		/// abilitymin and abilitymax are stored separately with no ordering check, so this class
		/// never enforces or swaps a reversed range.
		/// </summary>
		private EvalueInit _abilitymin = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="abilitymin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int abilitymin
		{
			get { return _abilitymin.m_value; }
			set { _abilitymin.m_value = value; }
		}
		private EvalueInit _abilitymax = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="abilitymax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int abilitymax
		{
			get { return _abilitymax.m_value; }
			set { _abilitymax.m_value = value; }
		}
		/// <summary>
		/// rate is an int like the others. Its scale and meaning are not defined in this class.
		/// </summary>
		private EvalueInit _rate = new EvalueInit(0);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rate
		{
			get { return _rate.m_value; }
			set { _rate.m_value = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Wrapper whose repeated field 1 holds every ResPetWash row.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResPetWashList")]
	public class ResPetWashList : global::ProtoBuf.IExtensible
	{
		public ResPetWashList() {}
		
		private readonly global::System.Collections.Generic.List<ResPetWash> _list = new global::System.Collections.Generic.List<ResPetWash>();
		[global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResPetWash> list
		{
			get { return _list; }
		}
  
		/// <summary>
		/// Unknown fields read into a ResPetWashList are kept here, and are written out again on
		/// the next serialization of that instance.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
