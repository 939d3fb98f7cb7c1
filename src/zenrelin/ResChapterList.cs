/*
 * Defines protobuf-net message contracts: records for cards, star levels, skills, equipment,
 * chapters, rewards and conditions, plus list classes whose only member is a repeated field 1 of
 * one record type. Scalar values are not stored in plain fields; they live in EvalueInit or
 * EvalueFloat objects, and every property reads and writes their m_value. Integer lists follow a
 * two-stage scheme: deserialization fills a raw list, and the first read that finds it non-empty
 * builds an EvalueListInt from it and hands out that wrapper's list from then on. CardStar and
 * CardEquip embed composite key objects that define value equality and hashing, so they can serve
 * as dictionary keys.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	/// <summary>
	/// Card record. Tags 1 to 20 are contiguous, and most scalars are marked IsRequired, which
	/// makes protobuf-net write them even when they hold the default value. Renumbering any tag
	/// breaks reading data already serialized with these contracts.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CardState")]
	public class CardState : IExtensible
	{
		/// <summary>
		/// Each EvalueInit starts at 0, so a property reads 0 until it is set or deserialized, and
		/// no property can return null for an int field.
		/// </summary>
		private EvalueInit _ID = new EvalueInit(0);
		private string _name;
		private string _describ;
		private EvalueInit _cardType = new EvalueInit(0);
		private string _icon;
		private EvalueInit _initStarLevel = new EvalueInit(0);
		private EvalueInit _initAdvLevel = new EvalueInit(0);
		private EvalueInit _monsterID = new EvalueInit(0);
		private EvalueInit _skillID = new EvalueInit(0);
		private EvalueInit _country = new EvalueInit(0);
		/// <summary>
		/// Readonly and exposed without a setter, so the list instance itself never changes.
		/// Callers and the serializer can only add to it or clear it.
		/// </summary>
		private readonly List<CardExchangeToItem> _exchangeTo = new List<CardExchangeToItem>();
		private EvalueInit _itermid = new EvalueInit(0);
		private EvalueInit _itermnum = new EvalueInit(0);
		private EvalueFloat _modlesize = new EvalueFloat(0);
		/// <summary>
		/// The raw list that deserialization appends to. Once it holds items, the cardrelation
		/// getter switches to the list in _cardrelationEvalue instead.
		/// </summary>
		private readonly List<int> _cardrelation = new List<int>();
		/// <summary>
		/// Starts with an empty m_value list. That emptiness is the signal the cardrelation getter
		/// uses to know the wrapper has not been built from the raw list yet.
		/// </summary>
		private EvalueListInt _cardrelationEvalue = new EvalueListInt();
		private EvalueInit _sex = new EvalueInit(0);
		private readonly List<string> _cardaudio = new List<string>();
		private EvalueInit _quality = new EvalueInit(0);
		private EvalueInit _robID = new EvalueInit(0);
		private EvalueInit _skillshow = new EvalueInit(0);
		
		/// <summary>
		/// TwosComplement encodes the int as a plain varint. Negative values therefore take the
		/// full ten-byte varint on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"describ", DataFormat = DataFormat.Default)]
		public string describ
		{
			get { return _describ; }
			set { _describ = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"cardType", DataFormat = DataFormat.TwosComplement)]
		public int cardType
		{
			get { return _cardType.m_value; }
			set { _cardType.m_value = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"icon", DataFormat = DataFormat.Default)]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"initStarLevel", DataFormat = DataFormat.TwosComplement)]
		public int initStarLevel
		{
			get { return _initStarLevel.m_value; }
			set { _initStarLevel.m_value = value; }
		}
		[ProtoMember(7, IsRequired = true, Name=@"initAdvLevel", DataFormat = DataFormat.TwosComplement)]
		public int initAdvLevel
		{
			get { return _initAdvLevel.m_value; }
			set { _initAdvLevel.m_value = value; }
		}
		[ProtoMember(8, IsRequired = true, Name=@"monsterID", DataFormat = DataFormat.TwosComplement)]
		public int monsterID
		{
			get { return _monsterID.m_value; }
			set { _monsterID.m_value = value; }
		}
		[ProtoMember(9, IsRequired = true, Name=@"skillID", DataFormat = DataFormat.TwosComplement)]
		public int skillID
		{
			get { return _skillID.m_value; }
			set { _skillID.m_value = value; }
		}
		[ProtoMember(10, IsRequired = true, Name=@"country", DataFormat = DataFormat.TwosComplement)]
		public int country
		{
			get { return _country.m_value; }
			set { _country.m_value = value; }
		}
		/// <summary>
		/// A repeated message field with no setter. protobuf-net fills it by reading the getter and
		/// adding each decoded CardExchangeToItem to the returned list.
		/// </summary>
		[ProtoMember(11, Name=@"exchangeTo", DataFormat = DataFormat.Default)]
		public List<CardExchangeToItem> exchangeTo
		{
			get { return _exchangeTo; }
		}
  
		[ProtoMember(12, IsRequired = true, Name=@"itermid", DataFormat = DataFormat.TwosComplement)]
		public int itermid
		{
			get { return _itermid.m_value; }
			set { _itermid.m_value = value; }
		}
		[ProtoMember(13, IsRequired = true, Name=@"itermnum", DataFormat = DataFormat.TwosComplement)]
		public int itermnum
		{
			get { return _itermnum.m_value; }
			set { _itermnum.m_value = value; }
		}
		/// <summary>
		/// FixedSize writes the float as a 4-byte value and is the encoding protobuf uses for
		/// floats.
		/// </summary>
		[ProtoMember(14, IsRequired = true, Name=@"modlesize", DataFormat = DataFormat.FixedSize)]
		public float modlesize
		{
			get { return _modlesize.m_value; }
			set { _modlesize.m_value = value; }
		}
		/// <summary>
		/// Repeated int field, not packed, since no packing option is set. Its getter decides which
		/// of the two backing lists callers see.
		/// </summary>
		[ProtoMember(15, Name=@"cardrelation", DataFormat = DataFormat.TwosComplement)]
		public List<int> cardrelation
		{
			get
			{
				// While the raw list is empty, the getter returns it directly, so anything that
				// adds items, such as the serializer filling this get-only list, writes into
				// _cardrelation.
				if(_cardrelation.Count == 0)
				{
					return _cardrelation;
				}
				// The wrapper is built only once, at the first read that finds raw data. For
				// example, after deserializing [5, 9], the first read builds the wrapper from
				// those two items, and later reads skip this branch because the wrapper's list is
				// no longer empty.
				if(_cardrelationEvalue.m_value.Count == 0)
				{
					// The wrapper is constructed from the raw list at this moment. Whatever the
					// raw list holds now is what the wrapper is built from.
					_cardrelationEvalue = new EvalueListInt(_cardrelation);
				}
				// From here on, callers receive the wrapper's list, not _cardrelation.
				return _cardrelationEvalue.m_value; 
			}
		}
  
		[ProtoMember(16, IsRequired = true, Name=@"sex", DataFormat = DataFormat.TwosComplement)]
		public int sex
		{
			get { return _sex.m_value; }
			set { _sex.m_value = value; }
		}
		/// <summary>
		/// Unlike the int lists, the string list has no wrapper: the getter always returns the same
		/// raw list.
		/// </summary>
		[ProtoMember(17, Name=@"cardaudio", DataFormat = DataFormat.Default)]
		public List<string> cardaudio
		{
			get { return _cardaudio; }
		}
  
		[ProtoMember(18, IsRequired = true, Name=@"quality", DataFormat = DataFormat.TwosComplement)]
		public int quality
		{
			get { return _quality.m_value; }
			set { _quality.m_value = value; }
		}
		[ProtoMember(19, IsRequired = true, Name=@"robID", DataFormat = DataFormat.TwosComplement)]
		public int robID
		{
			get { return _robID.m_value; }
			set { _robID.m_value = value; }
		}
		[ProtoMember(20, IsRequired = true, Name=@"skillshow", DataFormat = DataFormat.TwosComplement)]
		public int skillshow
		{
			get { return _skillshow.m_value; }
			set { _skillshow.m_value = value; }
		}
		/// <summary>
		/// Holds fields found on the wire that this contract does not declare, so they survive a
		/// read-then-write round trip. Extensible.GetExtensionObject creates it only when
		/// createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Top-level container for CardState records. An empty message deserializes to an empty list,
	/// never null, because the list is created with the object.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ResCardStateList")]
	public class ResCardStateList : IExtensible
	{
		private readonly List<CardState> _list = new List<CardState>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<CardState> list
		{
			get { return _list; }
		}
  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Composite key of id and level, used as the ID of a CardStar. Its equality and hash are
	/// overridden so that two separately created instances with the same pair compare equal, for
	/// example in a Dictionary.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CardStarID")]
	public class CardStarID : IExtensible
	{
		private EvalueInit _id = new EvalueInit(0);
		private EvalueInit _level = new EvalueInit(0);
		
		/// <summary>
		/// An explicit parameterless constructor is needed because declaring the two-argument
		/// constructor removes the compiler's default one, and protobuf-net creates instances
		/// through a parameterless constructor.
		/// </summary>
		public CardStarID()
		{
		}
		
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level.m_value; }
			set { _level.m_value = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
		/// <summary>
		/// Assigns through the properties, so the values land in the EvalueInit wrappers just as a
		/// deserialized value would.
		/// </summary>
		public CardStarID(int id_,int lv_)
		{
			id = id_;
			level = lv_;
		}
		
		/// <summary>
		/// Example: id 12 and level 3 give 12*1000+3 = 12003. Levels 0 to 999 keep different levels
		/// of the same id apart, equal pairs always hash alike as Equals requires, and in the
		/// default unchecked context a large id makes the product wrap around.
		/// </summary>
		public override int GetHashCode()
		{
			return id * 1000 + level;
		}
		
		/// <summary>
		/// Precondition: obj must not be null, since reading obj.id on null throws. The object
		/// overload below filters out null before delegating here.
		/// </summary>
		public bool Equals(CardStarID obj)
		{
			return obj.id == id && obj.level == level;
		}
		
		/// <summary>
		/// The as cast returns null for any object that is not a CardStarID. A CardEquipID with
		/// identical numbers is therefore unequal, even though its hash matches.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			CardStarID temp = obj as CardStarID;
			if (temp == null)
				return false;
			return this.Equals(temp);
		}
	}
	
	/// <summary>
	/// One cost entry inside a CardStar: an id and a count, both required ints.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CardStarCost")]
	public class CardStarCost : IExtensible
	{
		private EvalueInit _id = new EvalueInit(0);
		private EvalueInit _num = new EvalueInit(0);
		
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num.m_value; }
			set { _num.m_value = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Stat block for one card at one star level, keyed by the CardStarID in tag 1. Tag numbers run
	/// 1 to 3, then 5 to 14, and must stay as they are to read existing data.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CardStar")]
	public class CardStar : IExtensible
	{
		private EvalueInit _maxHP = new EvalueInit(0);
		private EvalueInit _attack = new EvalueInit(0);
		private EvalueInit _defense = new EvalueInit(0);
		private EvalueInit _magicDefense = new EvalueInit(0);
		private EvalueInit _hit = new EvalueInit(0);
		private EvalueInit _dodge = new EvalueInit(0);
		private EvalueInit _crit = new EvalueInit(0);
		private readonly List<CardStarCost> _cost = new List<CardStarCost>();
		private readonly List<int> _skill = new List<int>();
		/// <summary>
		/// Wrapper for the skill list, built lazily from _skill on the same scheme as
		/// CardState.cardrelation.
		/// </summary>
		private EvalueListInt _skillEvalue = new EvalueListInt();
		private EvalueInit _startattack = new EvalueInit(0);
		private EvalueInit _score = new EvalueInit(0);
		/// <summary>
		/// Reference-typed and initially null, unlike the scalar fields. It holds a key only after
		/// it is set or deserialized.
		/// </summary>
		private CardStarID _ID;
		private EvalueInit _attributeAddition = new EvalueInit(0);
		
		/// <summary>
		/// Serialized as a nested length-delimited message, because CardStarID is itself a
		/// ProtoContract.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.Default)]
		public CardStarID ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"maxHP", DataFormat = DataFormat.TwosComplement)]
		public int maxHP
		{
			get { return _maxHP.m_value; }
			set { _maxHP.m_value = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"attack", DataFormat = DataFormat.TwosComplement)]
		public int attack
		{
			get { return _attack.m_value; }
			set { _attack.m_value = value; }
		}
  
		[ProtoMember(5, IsRequired = true, Name=@"defense", DataFormat = DataFormat.TwosComplement)]
		public int defense
		{
			get { return _defense.m_value; }
			set { _defense.m_value = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"magicDefense", DataFormat = DataFormat.TwosComplement)]
		public int magicDefense
		{
			get { return _magicDefense.m_value; }
			set { _magicDefense.m_value = value; }
		}
		[ProtoMember(7, IsRequired = true, Name=@"hit", DataFormat = DataFormat.TwosComplement)]
		public int hit
		{
			get { return _hit.m_value; }
			set { _hit.m_value = value; }
		}
		[ProtoMember(8, IsRequired = true, Name=@"dodge", DataFormat = DataFormat.TwosComplement)]
		public int dodge
		{
			get { return _dodge.m_value; }
			set { _dodge.m_value = value; }
		}
		[ProtoMember(9, IsRequired = true, Name=@"crit", DataFormat = DataFormat.TwosComplement)]
		public int crit
		{
			get { return _crit.m_value; }
			set { _crit.m_value = value; }
		}
		[ProtoMember(10, Name=@"cost", DataFormat = DataFormat.Default)]
		public List<CardStarCost> cost
		{
			get { return _cost; }
		}
		/// <summary>
		/// Returns _skill while it is empty. After the first read that finds items, it returns the
		/// list of an EvalueListInt built from _skill at that moment.
		/// </summary>
		[ProtoMember(11, Name=@"skill", DataFormat = DataFormat.TwosComplement)]
		public List<int> skill
		{
			get
			{
				if(_skill.Count == 0)
				{
					return _skill;
				}
				if(_skillEvalue.m_value.Count == 0)
				{
					_skillEvalue = new EvalueListInt(_skill);
				}
				return _skillEvalue.m_value; 
			}
		}
		[ProtoMember(12, IsRequired = true, Name=@"startattack", DataFormat = DataFormat.TwosComplement)]
		public int startattack
		{
			get { return _startattack.m_value; }
			set { _startattack.m_value = value; }
		}
  
		[ProtoMember(13, IsRequired = true, Name=@"score", DataFormat = DataFormat.TwosComplement)]
		public int score
		{
			get { return _score.m_value; }
			set { _score.m_value = value; }
		}
		[ProtoMember(14, IsRequired = true, Name=@"attributeAddition", DataFormat = DataFormat.TwosComplement)]
		public int attributeAddition
		{
			get { return _attributeAddition.m_value; }
			set { _attributeAddition.m_value = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Container for CardStar records, with the same single repeated field 1 layout as the other
	/// list messages.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ResCardStarUpList")]
	public class ResCardStarUpList : IExtensible
	{
		private readonly List<CardStar> _list = new List<CardStar>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<CardStar> list
		{
			get { return _list; }
		}
  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Skill record. Its buff ids use the same raw-list and lazily built wrapper pairing as the
	/// other int lists.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CardSkill")]
	public class CardSkill : IExtensible
	{
		private EvalueInit _ID = new EvalueInit(0);
		private string _icon;
		private string _name;
		private EvalueInit _quality = new EvalueInit(0);
		private string _describ;
		private readonly List<int> _buff = new List<int>();
		private EvalueListInt _buffEvalue = new EvalueListInt();
		private EvalueInit _score = new EvalueInit(0);
		
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"icon", DataFormat = DataFormat.Default)]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"quality", DataFormat = DataFormat.TwosComplement)]
		public int quality
		{
			get { return _quality.m_value; }
			set { _quality.m_value = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"describ", DataFormat = DataFormat.Default)]
		public string describ
		{
			get { return _describ; }
			set { _describ = value; }
		}
  
		/// <summary>
		/// An empty _buff is returned as is, so additions go to the raw list. Once it is non-empty,
		/// the first read builds _buffEvalue, and every later read returns the wrapper's list.
		/// </summary>
		[ProtoMember(6, Name=@"buff", DataFormat = DataFormat.TwosComplement)]
		public List<int> buff
		{
			get
			{
				if(_buff.Count == 0)
				{
					return _buff;
				}
				if(_buffEvalue.m_value.Count == 0)
				{
					_buffEvalue = new EvalueListInt(_buff);
				}
				return _buffEvalue.m_value; 
			}
		}
  
		[ProtoMember(7, IsRequired = true, Name=@"score", DataFormat = DataFormat.TwosComplement)]
		public int score
		{
			get { return _score.m_value; }
			set { _score.m_value = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Container for CardSkill records.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ResCardSkillList")]
	public class ResCardSkillList : IExtensible
	{
		private readonly List<CardSkill> _list = new List<CardSkill>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<CardSkill> list
		{
			get { return _list; }
		}
  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Same id and level key as CardStarID, but a separate type, so an equipment key never equals a
	/// star key with the same numbers.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CardEquipID")]
	public class CardEquipID : IExtensible
	{
		private EvalueInit _id = new EvalueInit(0);
		private EvalueInit _level = new EvalueInit(0);
		
		/// <summary>
		/// Kept because the two-argument constructor suppresses the implicit one that protobuf-net
		/// relies on.
		/// </summary>
		public CardEquipID()
		{
		}
		
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level.m_value; }
			set { _level.m_value = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
		public CardEquipID(int id_,int lv_)
		{
			id = id_;
			level = lv_;
		}
		
		/// <summary>
		/// Same formula as CardStarID. For example, id 7 and level 40 hash to 7040.
		/// </summary>
		public override int GetHashCode()
		{
			return id * 1000 + level;
		}
		
		/// <summary>
		/// Like CardStarID.Equals, this dereferences obj without a null check, so callers must pass
		/// a non-null key.
		/// </summary>
		public bool Equals(CardEquipID obj)
		{
			return obj.id == id && obj.level == level;
		}
		
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			CardEquipID temp = obj as CardEquipID;
			if (temp == null)
				return false;
			return this.Equals(temp);
		}
	}
	
	/// <summary>
	/// Equipment stats for a key of id and level. The equipment ids follow the raw-then-wrapper
	/// list scheme.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CardEquip")]
	public class CardEquip : IExtensible
	{
		private readonly List<int> _equipments = new List<int>();
		private EvalueListInt _equipmentsEvalue = new EvalueListInt();
		private EvalueInit _score = new EvalueInit(0);
		private CardEquipID _ID;
		private EvalueInit _hp = new EvalueInit(0);
		private EvalueInit _attack = new EvalueInit(0);
		
		/// <summary>
		/// Null until assigned or deserialized. It must be set before the object is used as a
		/// lookup by key.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.Default)]
		public CardEquipID ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Returns _equipments until it holds items. After that, it returns the list of the
		/// EvalueListInt built on the first such read.
		/// </summary>
		[ProtoMember(2, Name=@"equipments", DataFormat = DataFormat.TwosComplement)]
		public List<int> equipments
		{
			get
			{
				if(_equipments.Count == 0)
				{
					return _equipments;
				}
				if(_equipmentsEvalue.m_value.Count == 0)
				{
					_equipmentsEvalue = new EvalueListInt(_equipments);
				}
				return _equipmentsEvalue.m_value; 
			}
		}
  
		[ProtoMember(3, IsRequired = true, Name=@"score", DataFormat = DataFormat.TwosComplement)]
		public int score
		{
			get { return _score.m_value; }
			set { _score.m_value = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
		public int hp
		{
			get { return _hp.m_value; }
			set { _hp.m_value = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"attack", DataFormat = DataFormat.TwosComplement)]
		public int attack
		{
			get { return _attack.m_value; }
			set { _attack.m_value = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Container for CardEquip records.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ResCardEquipList")]
	public class ResCardEquipList : IExtensible
	{
		private readonly List<CardEquip> _list = new List<CardEquip>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<CardEquip> list
		{
			get { return _list; }
		}
  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// An id and a count pair, used as the element type of chapter.reward.
	/// </summary>
	[Serializable, ProtoContract(Name=@"Reward")]
	public class Reward : IExtensible
	{
		private EvalueInit _id = new EvalueInit(0);
		private EvalueInit _num = new EvalueInit(0);
		
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num.m_value; }
			set { _num.m_value = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Chapter record with tags 1 to 8. The tag order differs from the field order above: UI is tag
	/// 3 and mapnumber is tag 4.
	/// </summary>
	[Serializable, ProtoContract(Name=@"chapter")]
	public class chapter : IExtensible
	{
		private EvalueInit _ID = new EvalueInit(0);
		private string _chapterName;
		private EvalueInit _mapnumber = new EvalueInit(0);
		private EvalueInit _level = new EvalueInit(0);
		private EvalueInit _level1 = new EvalueInit(0);
		private string _UI;
		private string _information;
		private readonly List<Reward> _reward = new List<Reward>();
		
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"chapterName", DataFormat = DataFormat.Default)]
		public string chapterName
		{
			get { return _chapterName; }
			set { _chapterName = value; }
		}
		/// <summary>
		/// Strings are length-delimited on the wire. As required fields, they are written on every
		/// serialization.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"UI", DataFormat = DataFormat.Default)]
		public string UI
		{
			get { return _UI; }
			set { _UI = value; }
		}
  
		[ProtoMember(4, IsRequired = true, Name=@"mapnumber", DataFormat = DataFormat.TwosComplement)]
		public int mapnumber
		{
			get { return _mapnumber.m_value; }
			set { _mapnumber.m_value = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level.m_value; }
			set { _level.m_value = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"level1", DataFormat = DataFormat.TwosComplement)]
		public int level1
		{
			get { return _level1.m_value; }
			set { _level1.m_value = value; }
		}
		[ProtoMember(7, IsRequired = true, Name=@"information", DataFormat = DataFormat.Default)]
		public string information
		{
			get { return _information; }
			set { _information = value; }
		}
		/// <summary>
		/// Repeated nested Reward messages, appended to this readonly list by protobuf-net through
		/// the getter.
		/// </summary>
		[ProtoMember(8, Name=@"reward", DataFormat = DataFormat.Default)]
		public List<Reward> reward
		{
			get { return _reward; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Container for chapter records.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ResChapterList")]
	public class ResChapterList : IExtensible
	{
		private readonly List<chapter> _list = new List<chapter>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<chapter> list
		{
			get { return _list; }
		}
  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Condition record. It carries both an upper-case ID at tag 1 and a lower-case id at tag 4.
	/// These are distinct fields with separate storage.
	/// </summary>
	[Serializable, ProtoContract(Name=@"Condition")]
	public class Condition : IExtensible
	{
		private EvalueInit _ID = new EvalueInit(0);
		private string _information;
		private string _value;
		private EvalueInit _id = new EvalueInit(0);
		private EvalueInit _num = new EvalueInit(0);
		
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"information", DataFormat = DataFormat.Default)]
		public string information
		{
			get { return _information; }
			set { _information = value; }
		}
		/// <summary>
		/// The property is named value, the same word as a setter's implicit parameter.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"value", DataFormat = DataFormat.Default)]
		public string value
		{
			get { return _value; }
			// Inside a setter, value denotes the incoming argument, not the property, so this
			// assignment stores the argument rather than reading the property back.
			set { _value = value; }
		}
		/// <summary>
		/// Distinct from ID at tag 1: each has its own EvalueInit, so setting one leaves the other
		/// unchanged.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num.m_value; }
			set { _num.m_value = value; }
		}
		/// <summary>
		/// Keeps undeclared wire fields of a Condition message so they are written back on
		/// reserialization.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
