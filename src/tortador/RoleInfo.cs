/*
 * Declares protobuf-net data contracts for several groups of game messages: escort items and pay,
 * pet lists with attributes, attack values, worship targets, purchasable packs, and battle status
 * and start addresses. Each class follows the same pattern: a parameterless constructor, private
 * backing fields behind properties tagged with ProtoMember, getter-only repeated lists, and a
 * private extension slot that keeps unknown fields. Larger messages nest smaller ones, such as
 * PetInfo inside PetsInfo, WorshipInfo inside SCWorshipInfo and getPackInfo inside CSpackOpenReq,
 * and some nest CarriageItem and BagItem. The tag numbers form the wire contract with the peer,
 * and several classes declare members out of tag order.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace tortador {
	[Serializable, ProtoContract(Name=@"SCGuildEscortProtectInfoRsp")]
	public class SCGuildEscortProtectInfoRsp : IExtensible
	{
		public SCGuildEscortProtectInfoRsp() {}
		
		/// <summary>
		/// Repeated CarriageItem messages under tag 1. The list is readonly and has no setter, so
		/// the deserializer appends to this instance and callers must fill or clear it in place.
		/// </summary>
		private readonly System.Collections.Generic.List<CarriageItem> _items = new System.Collections.Generic.List<CarriageItem>();
		[ProtoMember(1, Name=@"items", DataFormat = DataFormat.Default)]
		public List<CarriageItem> items
		{
			get { return _items; }
		}

		/// <summary>
		/// Required ints are written even when zero. TwosComplement is plain varint encoding, so a
		/// negative value such as -1 takes ten bytes on the wire, while small positive values take
		/// one or two.
		/// </summary>
		private int _sallary;
		[ProtoMember(2, IsRequired = true, Name=@"sallary", DataFormat = DataFormat.TwosComplement)]
		public int sallary
		{
			get { return _sallary; }
			set { _sallary = value; }
		}

		private int _rest_times;
		[ProtoMember(3, IsRequired = true, Name=@"rest_times", DataFormat = DataFormat.TwosComplement)]
		public int rest_times
		{
			get { return _rest_times; }
			set { _rest_times = value; }
		}

	  /// <summary>
	  /// The extension slot belongs to each instance, so copying properties into a new object
	  /// leaves behind any unknown fields that were captured on read.
	  /// </summary>
	  private IExtension extensionObject;
	  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"PetsInfo")]
	public class PetsInfo : IExtensible
	{
		public PetsInfo() {}

		/// <summary>
		/// follow_pet is optional with default 0: a value of 0 is not written, and a message
		/// without tag 1 also yields 0, so a zero value cannot be told apart from an absent one.
		/// </summary>
		private int _follow_pet = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"follow_pet", DataFormat = DataFormat.TwosComplement)]
		public int follow_pet
		{
			get { return _follow_pet; }
			set { _follow_pet = value; }
		}
		
		/// <summary>
		/// pets is declared before total_fight but carries tag 3, while total_fight carries tag 2.
		/// Each field is identified by its tag, not its position in the source, so reordering
		/// members keeps the wire format, but renumbering a tag breaks it.
		/// </summary>
		private readonly System.Collections.Generic.List<PetInfo> _pets = new System.Collections.Generic.List<PetInfo>();
		[ProtoMember(3, Name=@"pets", DataFormat = DataFormat.Default)]
		public List<PetInfo> pets
		{
			get { return _pets; }
		}

		private int _total_fight;
		[ProtoMember(2, IsRequired = true, Name=@"total_fight", DataFormat = DataFormat.TwosComplement)]
		public int total_fight
		{
			get { return _total_fight; }
			set { _total_fight = value; }
		}
	  private IExtension extensionObject;
	  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"PetInfo")]
	public class PetInfo : IExtensible
	{
		public PetInfo() {}

		/// <summary>
		/// petID, level, exp, fight and starlevel are required ints written every time. Their zero
		/// start values come from the runtime, not from a DefaultValue attribute.
		/// </summary>
		private int _petID;
		[ProtoMember(1, IsRequired = true, Name=@"petID", DataFormat = DataFormat.TwosComplement)]
		public int petID
		{
			get { return _petID; }
			set { _petID = value; }
		}

		/// <summary>
		/// name has no initializer, unlike KeyValue.svalue, so it stays null until it is set or
		/// read from tag 2.
		/// </summary>
		private string _name;
		[ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		private int _level;
		[ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		private int _exp;
		[ProtoMember(4, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}

		private int _fight;
		[ProtoMember(5, IsRequired = true, Name=@"fight", DataFormat = DataFormat.TwosComplement)]
		public int fight
		{
			get { return _fight; }
			set { _fight = value; }
		}

		/// <summary>
		/// skills is a repeated int under tag 7 with no IsPacked setting, so each entry is written
		/// as its own tagged varint; an empty list adds no bytes.
		/// </summary>
		private readonly System.Collections.Generic.List<int> _skills = new System.Collections.Generic.List<int>();
		[ProtoMember(7, Name=@"skills", DataFormat = DataFormat.TwosComplement)]
		public List<int> skills
		{
			get { return _skills; }
		}
		
		/// <summary>
		/// Each PetAttribute entry is a nested length-prefixed message holding a string and an int.
		/// </summary>
		private readonly System.Collections.Generic.List<PetAttribute> _attributes = new System.Collections.Generic.List<PetAttribute>();
		[ProtoMember(8, Name=@"attributes", DataFormat = DataFormat.Default)]
		public List<PetAttribute> attributes
		{
			get { return _attributes; }
		}

		/// <summary>
		/// starlevel carries tag 6 although it is declared last, filling the gap between fight (5)
		/// and skills (7).
		/// </summary>
		private int _starlevel;
		[ProtoMember(6, IsRequired = true, Name=@"starlevel", DataFormat = DataFormat.TwosComplement)]
		public int starlevel
		{
			get { return _starlevel; }
			set { _starlevel = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"PetAttribute")]
	public class PetAttribute : IExtensible
	{
		public PetAttribute() {}

		/// <summary>
		/// Pairs a string under tag 1 with an int under tag 2. Both are required, so a total_num of
		/// 0 is still written.
		/// </summary>
		private string _attributename;
		[ProtoMember(1, IsRequired = true, Name=@"attributename", DataFormat = DataFormat.Default)]
		public string attributename
		{
			get { return _attributename; }
			set { _attributename = value; }
		}

		private int _total_num;
		[ProtoMember(2, IsRequired = true, Name=@"total_num", DataFormat = DataFormat.TwosComplement)]
		public int total_num
		{
			get { return _total_num; }
			set { _total_num = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"atk_info")]
	public class atk_info : IExtensible
	{
		public atk_info() {}

		/// <summary>
		/// list_atk is declared first but uses tag 4, while base_atk, buff_atk_value and
		/// buff_atk_per take tags 1 to 3. No member here combines them; they travel as separate
		/// numbers.
		/// </summary>
		private readonly System.Collections.Generic.List<int> _list_atk = new System.Collections.Generic.List<int>();
		[ProtoMember(4, Name=@"list_atk", DataFormat = DataFormat.TwosComplement)]
		public List<int> list_atk
		{
			get { return _list_atk; }
		}

		private int _base_atk;
		[ProtoMember(1, IsRequired = true, Name=@"base_atk", DataFormat = DataFormat.TwosComplement)]
		public int base_atk
		{
			get { return _base_atk; }
			set { _base_atk = value; }
		}

		private int _buff_atk_value;
		[ProtoMember(2, IsRequired = true, Name=@"buff_atk_value", DataFormat = DataFormat.TwosComplement)]
		public int buff_atk_value
		{
			get { return _buff_atk_value; }
			set { _buff_atk_value = value; }
		}

		private int _buff_atk_per;
		[ProtoMember(3, IsRequired = true, Name=@"buff_atk_per", DataFormat = DataFormat.TwosComplement)]
		public int buff_atk_per
		{
			get { return _buff_atk_per; }
			set { _buff_atk_per = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"CSWorshipInfo")]
	public class CSWorshipInfo : IExtensible
	{
		public CSWorshipInfo() {}
		
		/// <summary>
		/// rids is a repeated long under tag 2, while rank_type is tag 1. Longs in TwosComplement
		/// are 64-bit varints, so large values take up to ten bytes.
		/// </summary>
		private readonly System.Collections.Generic.List<long> _rids = new System.Collections.Generic.List<long>();
		[ProtoMember(2, Name=@"rids", DataFormat = DataFormat.TwosComplement)]
		public List<long> rids
		{
			get { return _rids; }
		}

		private int _rank_type;
		[ProtoMember(1, IsRequired = true, Name=@"rank_type", DataFormat = DataFormat.TwosComplement)]
		public int rank_type
		{
			get { return _rank_type; }
			set { _rank_type = value; }
		}

	  private IExtension extensionObject;
	  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"WorshipInfo")]
	public class WorshipInfo : IExtensible
	{
		public WorshipInfo() {}
		
		/// <summary>
		/// rid is a long, unlike the int members next to it. All four members of WorshipInfo are
		/// required and written even when zero.
		/// </summary>
		private long _rid;
		[ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
		public long rid
		{
			get { return _rid; }
			set { _rid = value; }
		}

		private int _worship;
		[ProtoMember(2, IsRequired = true, Name=@"worship", DataFormat = DataFormat.TwosComplement)]
		public int worship
		{
			get { return _worship; }
			set { _worship = value; }
		}

		private int _egg;
		[ProtoMember(3, IsRequired = true, Name=@"egg", DataFormat = DataFormat.TwosComplement)]
		public int egg
		{
			get { return _egg; }
			set { _egg = value; }
		}

		/// <summary>
		/// The property is named value, so inside its setter the name value refers to the incoming
		/// argument, and _value = value stores that argument rather than reading the property.
		/// </summary>
		private int _value;
		[ProtoMember(4, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"SCWorshipInfo")]
	public class SCWorshipInfo : IExtensible
	{
		public SCWorshipInfo() {}
		
		/// <summary>
		/// Each targets entry carries its own worship and egg, while the worship and egg at tags 2
		/// and 3 belong to the outer message as separate values.
		/// </summary>
		private readonly System.Collections.Generic.List<WorshipInfo> _targets = new System.Collections.Generic.List<WorshipInfo>();
		[ProtoMember(1, Name=@"targets", DataFormat = DataFormat.Default)]
		public List<WorshipInfo> targets
		{
			get { return _targets; }
		}

		private int _worship;
		[ProtoMember(2, IsRequired = true, Name=@"worship", DataFormat = DataFormat.TwosComplement)]
		public int worship
		{
			get { return _worship; }
			set { _worship = value; }
		}

		private int _egg;
		[ProtoMember(3, IsRequired = true, Name=@"egg", DataFormat = DataFormat.TwosComplement)]
		public int egg
		{
			get { return _egg; }
			set { _egg = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"CSWorshipWorship")]
	public class CSWorshipWorship : IExtensible
	{
		public CSWorshipWorship() {}
		
		private long _rid;
		[ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
		public long rid
		{
			get { return _rid; }
			set { _rid = value; }
		}

		/// <summary>
		/// rid, type and rank_type are all required. type is a plain int, and this class maps it to
		/// no enum or range.
		/// </summary>
		private int _type;
		[ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private int _rank_type;
		[ProtoMember(3, IsRequired = true, Name=@"rank_type", DataFormat = DataFormat.TwosComplement)]
		public int rank_type
		{
			get { return _rank_type; }
			set { _rank_type = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"SCWorshipInfoWorshipPush")]
	public class SCWorshipInfoWorshipPush : IExtensible
	{
		public SCWorshipInfoWorshipPush() {}
		
		/// <summary>
		/// info has no initializer, so it stays null until it is set or read from tag 1; when
		/// present it is written as a nested length-prefixed message.
		/// </summary>
		private WorshipInfo _info;
		[ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = DataFormat.Default)]
		public WorshipInfo info
		{
			get { return _info; }
			set { _info = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"packInfo")]
	public class packInfo : IExtensible
	{
		public packInfo() {}
		
		/// <summary>
		/// packInfo has nine required members with tags 1 to 9 in declaration order. cost is a
		/// single BagItem, while item is a repeated list of BagItem.
		/// </summary>
		private int _id;
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		private int _timeout;
		[ProtoMember(2, IsRequired = true, Name=@"timeout", DataFormat = DataFormat.TwosComplement)]
		public int timeout
		{
			get { return _timeout; }
			set { _timeout = value; }
		}

		private BagItem _cost;
		[ProtoMember(3, IsRequired = true, Name=@"cost", DataFormat = DataFormat.Default)]
		public BagItem cost
		{
			get { return _cost; }
			set { _cost = value; }
		}

		private readonly System.Collections.Generic.List<BagItem> _item = new System.Collections.Generic.List<BagItem>();
		[ProtoMember(4, Name=@"item", DataFormat = DataFormat.Default)]
		public List<BagItem> item
		{
			get { return _item; }
		}

		/// <summary>
		/// icon, maintitle and subtitle start null, with no empty-string default of the kind
		/// KeyValue.svalue has.
		/// </summary>
		private string _icon;
		[ProtoMember(5, IsRequired = true, Name=@"icon", DataFormat = DataFormat.Default)]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		private string _maintitle;
		[ProtoMember(6, IsRequired = true, Name=@"maintitle", DataFormat = DataFormat.Default)]
		public string maintitle
		{
			get { return _maintitle; }
			set { _maintitle = value; }
		}

		private string _subtitle;
		[ProtoMember(7, IsRequired = true, Name=@"subtitle", DataFormat = DataFormat.Default)]
		public string subtitle
		{
			get { return _subtitle; }
			set { _subtitle = value; }
		}

		/// <summary>
		/// As in WorshipInfo, the setter argument named value shadows the property of the same
		/// name, and the assignment stores that argument.
		/// </summary>
		private int _value;
		[ProtoMember(8, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}

		private int _timecd;
		[ProtoMember(9, IsRequired = true, Name=@"timecd", DataFormat = DataFormat.TwosComplement)]
		public int timecd
		{
			get { return _timecd; }
			set { _timecd = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"getPackInfo")]
	public class getPackInfo : IExtensible
	{
		public getPackInfo() {}
		
		private int _id;
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// gettime and opentime are plain ints with no unit or conversion applied in this class.
		/// </summary>
		private int _gettime;
		[ProtoMember(2, IsRequired = true, Name=@"gettime", DataFormat = DataFormat.TwosComplement)]
		public int gettime
		{
			get { return _gettime; }
			set { _gettime = value; }
		}

		private int _opentime;
		[ProtoMember(3, IsRequired = true, Name=@"opentime", DataFormat = DataFormat.TwosComplement)]
		public int opentime
		{
			get { return _opentime; }
			set { _opentime = value; }
		}

		/// <summary>
		/// num is the only optional member of getPackInfo: a value of 0 is skipped on write, and 0
		/// is what a reader sees when tag 4 is missing.
		/// </summary>
		private int _num = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"SCpackInfoRsp")]
	public class SCpackInfoRsp : IExtensible
	{
		public SCpackInfoRsp() {}
		
		/// <summary>
		/// packs holds packInfo entries and mypacks holds getPackInfo entries. The two lists are
		/// independent, and nothing in this class links them by id.
		/// </summary>
		private readonly System.Collections.Generic.List<packInfo> _packs = new System.Collections.Generic.List<packInfo>();
		[ProtoMember(1, Name=@"packs", DataFormat = DataFormat.Default)]
		public List<packInfo> packs
		{
			get { return _packs; }
		}

		private readonly System.Collections.Generic.List<getPackInfo> _mypacks = new System.Collections.Generic.List<getPackInfo>();
		[ProtoMember(2, Name=@"mypacks", DataFormat = DataFormat.Default)]
		public List<getPackInfo> mypacks
		{
			get { return _mypacks; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"CSpackOpenReq")]
	public class CSpackOpenReq : IExtensible
	{
		public CSpackOpenReq() {}
		
		/// <summary>
		/// Wraps one getPackInfo under tag 1. The nested message is written with its own field tags
		/// inside a length-prefixed block, so its tags 1 to 4 do not clash with the outer tag.
		/// </summary>
		private getPackInfo _pack;
		[ProtoMember(1, IsRequired = true, Name=@"pack", DataFormat = DataFormat.Default)]
		public getPackInfo pack
		{
			get { return _pack; }
			set { _pack = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"SCpackInfoPush")]
	public class SCpackInfoPush : IExtensible
	{
		public SCpackInfoPush() {}
		
		/// <summary>
		/// Carries a single packInfo, unlike the packs list in SCpackInfoRsp.
		/// </summary>
		private packInfo _info;
		[ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = DataFormat.Default)]
		public packInfo info
		{
			get { return _info; }
			set { _info = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"SCpackPush")]
	public class SCpackPush : IExtensible
	{
		public SCpackPush() {}
		
		/// <summary>
		/// cmd is a required int sent alongside the pack, and this class places no limit on its
		/// values.
		/// </summary>
		private int _cmd;
		[ProtoMember(1, IsRequired = true, Name=@"cmd", DataFormat = DataFormat.TwosComplement)]
		public int cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}

		private getPackInfo _pack;
		[ProtoMember(2, IsRequired = true, Name=@"pack", DataFormat = DataFormat.Default)]
		public getPackInfo pack
		{
			get { return _pack; }
			set { _pack = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    [Serializable, ProtoContract(Name = @"SCBattleInfo")]
	public class SCBattleInfo : IExtensible
	{
		public SCBattleInfo() {}
		
		/// <summary>
		/// SCBattleInfo has six required ints and one required bool with tags 1 to 7 in declaration
		/// order, so every field is written even when zero or false.
		/// </summary>
		private int _score;
        [ProtoMember(1, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}

		private int _credit;
        [ProtoMember(2, IsRequired = true, Name = @"credit", DataFormat = DataFormat.TwosComplement)]
		public int credit
		{
			get { return _credit; }
			set { _credit = value; }
		}

		private int _rank;
        [ProtoMember(3, IsRequired = true, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}

		private int _first_credit;
        [ProtoMember(4, IsRequired = true, Name = @"first_credit", DataFormat = DataFormat.TwosComplement)]
		public int first_credit
		{
			get { return _first_credit; }
			set { _first_credit = value; }
		}

		private int _end_time;
        [ProtoMember(5, IsRequired = true, Name = @"end_time", DataFormat = DataFormat.TwosComplement)]
		public int end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}

		private int _week_credit;
        [ProtoMember(6, IsRequired = true, Name = @"week_credit", DataFormat = DataFormat.TwosComplement)]
		public int week_credit
		{
			get { return _week_credit; }
			set { _week_credit = value; }
		}

		/// <summary>
		/// With DataFormat.Default a bool is encoded as a varint of 0 or 1. Because it is required,
		/// false is still written.
		/// </summary>
		private bool _is_opened;
        [ProtoMember(7, IsRequired = true, Name = @"is_opened", DataFormat = DataFormat.Default)]
		public bool is_opened
		{
			get { return _is_opened; }
			set { _is_opened = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"SCBattleStart")]
	public class SCBattleStart : IExtensible
	{
		public SCBattleStart() {}
		
		/// <summary>
		/// ip is a string and port an int, and neither is validated here, so any string and any
		/// int, including a negative port, pass through unchanged.
		/// </summary>
		private string _ip;
		[ProtoMember(1, IsRequired = true, Name=@"ip", DataFormat = DataFormat.Default)]
		public string ip
		{
			get { return _ip; }
			set { _ip = value; }
		}

		private int _port;
		[ProtoMember(2, IsRequired = true, Name=@"port", DataFormat = DataFormat.TwosComplement)]
		public int port
		{
			get { return _port; }
			set { _port = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"SCBattleStartPush")]
	public class SCBattleStartPush : IExtensible
	{
		public SCBattleStartPush() {}
		
		/// <summary>
		/// This class has the same two fields, tags and formats as SCBattleStart, so the same bytes
		/// deserialize into either class. The contract Name differs, but it does not appear on the
		/// wire.
		/// </summary>
		private string _ip;
		[ProtoMember(1, IsRequired = true, Name=@"ip", DataFormat = DataFormat.Default)]
		public string ip
		{
			get { return _ip; }
			set { _ip = value; }
		}

		private int _port;
		[ProtoMember(2, IsRequired = true, Name=@"port", DataFormat = DataFormat.TwosComplement)]
		public int port
		{
			get { return _port; }
			set { _port = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"SCBattleOverPush")]
	public class SCBattleOverPush : IExtensible
	{
		/// <summary>
		/// The class declares no members of its own, so it serializes to zero bytes unless
		/// extension data was captured when it was read.
		/// </summary>
		public SCBattleOverPush() {}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"CSBattleInviteFriend")]
	public class CSBattleInviteFriend : IExtensible
	{
		public CSBattleInviteFriend() {}
		
		/// <summary>
		/// rid is a required long under tag 1, the same tag and type as WorshipInfo.rid and
		/// CSWorshipWorship.rid.
		/// </summary>
		private long _rid;
		[ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
		public long rid
		{
			get { return _rid; }
			set { _rid = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
