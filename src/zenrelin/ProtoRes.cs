/*
 * Defines protobuf-net message contracts for table rows and their containers: currency guide
 * entries keyed by a nested id/type pair, equipment upgrade stats, wing items keyed by a
 * level/quality pair, avatar upgrade items with cost lists, and score suppression rows. Every
 * class whose name ends in List wraps one repeated field, so a whole table is deserialized into
 * one list object and its rows are then read through their typed properties. Numeric properties do
 * not hold their values in plain fields; every getter and setter goes through the m_value of an
 * Evalue wrapper field, while strings and nested messages are stored directly. ResWingID overrides
 * equality and hashing, so two instances with the same level and quality compare equal.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
  /// <summary>
  /// Composite key of a currency guide row; it is embedded as the required nested message in field
  /// 1 of Currencyguide.
  /// </summary>
  [ProtoContract(Name = @"CurrencyguideID")]
  [System.Serializable]
  public class CurrencyguideID : IExtensible
  {
    /// <summary>
    /// The int lives inside the wrapper's m_value, so a reflection-based serializer that reads
    /// fields rather than properties sees the wrapper object, not a bare int.
    /// </summary>
    private EvalueInit _id = new EvalueInit(0);
    private EvalueInit _type = new EvalueInit(0);

    /// <summary>
    /// TwosComplement writes a plain varint: small positive values take one or two bytes, but any
    /// negative value takes ten bytes on the wire.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }

    /// <summary>
    /// Holds fields that protobuf-net reads but this contract does not declare, so unknown tags
    /// survive a deserialize and re-serialize round trip.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this with createIfMissing true when it meets an unknown tag; the helper
    /// allocates the extension lazily, so rows with no unknown fields carry a null reference.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One currency guide row; its key is the nested CurrencyguideID rather than a flat int, so a
  /// lookup needs both id and type.
  /// </summary>
  [ProtoContract(Name = @"Currencyguide")]
  [System.Serializable]
  public class Currencyguide : IExtensible
  {
    /// <summary>
    /// Starts null; it is only set by the setter or by the deserializer, which builds a
    /// CurrencyguideID from field 1.
    /// </summary>
    private CurrencyguideID _ID;
    private EvalueInit _lackitemid = new EvalueInit(0);
    /// <summary>
    /// The required strings title, icon and text have no initializer and stay null until assigned,
    /// unlike itemicon and describe below.
    /// </summary>
    private string _title;
    private EvalueInit _apperencelevel = new EvalueInit(0);
    private string _icon;
    private string _text;
    /// <summary>
    /// The empty-string initializer matches the DefaultValue on the property, so a row whose
    /// optional field is absent on the wire still reads as empty rather than null.
    /// </summary>
    private string _itemicon = "";
    private string _describe = "";
    private EvalueInit _completeType = new EvalueInit(0);
    private EvalueInit _param_1 = new EvalueInit(0);
    private EvalueInit _param_2 = new EvalueInit(0);
    private EvalueInit _openLevelID = new EvalueInit(0);

    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.Default)]
    public CurrencyguideID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"lackitemid", DataFormat = DataFormat.TwosComplement)]
    public int lackitemid
    {
      get { return _lackitemid.m_value; }
      set { _lackitemid.m_value = value; }
    }

    [ProtoMember(3, IsRequired = true, Name = @"title", DataFormat = DataFormat.Default)]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }

    [ProtoMember(4, IsRequired = true, Name = @"apperencelevel", DataFormat = DataFormat.TwosComplement)]
    public int apperencelevel
    {
      get { return _apperencelevel.m_value; }
      set { _apperencelevel.m_value = value; }
    }

    [ProtoMember(5, IsRequired = true, Name = @"icon", DataFormat = DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    [ProtoMember(6, IsRequired = true, Name = @"text", DataFormat = DataFormat.Default)]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }

    /// <summary>
    /// With IsRequired false and DefaultValue(""), protobuf-net omits this field when writing an
    /// empty string, and a missing field on read leaves the initializer value in place.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name = @"itemicon", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string itemicon
    {
      get { return _itemicon; }
      set { _itemicon = value; }
    }

    [ProtoMember(8, IsRequired = false, Name = @"describe", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string describe
    {
      get { return _describe; }
      set { _describe = value; }
    }

    /// <summary>
    /// completeType, param_1 and param_2 are plain ints here; nothing in this class ties the
    /// meaning of the two params to the completeType value.
    /// </summary>
    [ProtoMember(9, IsRequired = true, Name = @"completeType", DataFormat = DataFormat.TwosComplement)]
    public int completeType
    {
      get { return _completeType.m_value; }
      set { _completeType.m_value = value; }
    }

    [ProtoMember(10, IsRequired = true, Name = @"param_1", DataFormat = DataFormat.TwosComplement)]
    public int param_1
    {
      get { return _param_1.m_value; }
      set { _param_1.m_value = value; }
    }

    [ProtoMember(11, IsRequired = true, Name = @"param_2", DataFormat = DataFormat.TwosComplement)]
    public int param_2
    {
      get { return _param_2.m_value; }
      set { _param_2.m_value = value; }
    }

    [ProtoMember(12, IsRequired = true, Name = @"openLevelID", DataFormat = DataFormat.TwosComplement)]
    public int openLevelID
    {
      get { return _openLevelID.m_value; }
      set { _openLevelID.m_value = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Container for a whole currency guide table; rows appear in the order they were encoded.
  /// </summary>
  [ProtoContract(Name = @"ResCurrencyguideList")]
  [System.Serializable]
  public class ResCurrencyguideList : IExtensible
  {
    /// <summary>
    /// Readonly with no setter, so protobuf-net fills this same list instance on deserialize;
    /// merging into an existing object appends rows instead of replacing them.
    /// </summary>
    private readonly List<Currencyguide> _list = new List<Currencyguide>();
    [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
    public List<Currencyguide> list
    {
      get { return _list; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Item id and count pair; it has the same shape as AvatarStrongCost but is a separate contract.
  /// </summary>
  [ProtoContract(Name = @"AwakeCost")]
  [System.Serializable]
  public class AwakeCost : IExtensible
  {
    private EvalueInit _id = new EvalueInit(0);
    private EvalueInit _num = new EvalueInit(0);
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One equipment upgrade row; the stat fields are floats and the id, cost, exp and level fields
  /// are ints.
  /// </summary>
  [ProtoContract(Name = @"EquipUpgrade")]
  [System.Serializable]
  public class EquipUpgrade : IExtensible
  {
    private EvalueInit _ID = new EvalueInit(0);
    /// <summary>
    /// Float stats use an EvalueFloat wrapper, the float counterpart of the EvalueInit wrapper used
    /// for ints.
    /// </summary>
    private EvalueFloat _hp = new EvalueFloat(0f);
    private EvalueFloat _attack = new EvalueFloat(0f);
    private EvalueFloat _defense = new EvalueFloat(0f);
    private EvalueFloat _magicDefense = new EvalueFloat(0f);
    private EvalueFloat _crit = new EvalueFloat(0f);
    private EvalueFloat _hit = new EvalueFloat(0f);
    private EvalueFloat _dodge = new EvalueFloat(0f);
    private EvalueFloat _score = new EvalueFloat(0f);
    private EvalueInit _cost = new EvalueInit(0);
    private EvalueInit _exp = new EvalueInit(0);
    private EvalueInit _level = new EvalueInit(0);

    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    /// <summary>
    /// FixedSize for a float means the fixed 32-bit encoding, so each of these stat fields always
    /// takes four bytes plus its tag.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"hp", DataFormat = DataFormat.FixedSize)]
    public float hp
    {
      get { return _hp.m_value; }
      set { _hp.m_value = value; }
    }

    [ProtoMember(3, IsRequired = true, Name = @"attack", DataFormat = DataFormat.FixedSize)]
    public float attack
    {
      get { return _attack.m_value; }
      set { _attack.m_value = value; }
    }

    [ProtoMember(4, IsRequired = true, Name = @"defense", DataFormat = DataFormat.FixedSize)]
    public float defense
    {
      get { return _defense.m_value; }
      set { _defense.m_value = value; }
    }

    [ProtoMember(5, IsRequired = true, Name = @"magicDefense", DataFormat = DataFormat.FixedSize)]
    public float magicDefense
    {
      get { return _magicDefense.m_value; }
      set { _magicDefense.m_value = value; }
    }

    [ProtoMember(6, IsRequired = true, Name = @"crit", DataFormat = DataFormat.FixedSize)]
    public float crit
    {
      get { return _crit.m_value; }
      set { _crit.m_value = value; }
    }

    [ProtoMember(7, IsRequired = true, Name = @"hit", DataFormat = DataFormat.FixedSize)]
    public float hit
    {
      get { return _hit.m_value; }
      set { _hit.m_value = value; }
    }

    [ProtoMember(8, IsRequired = true, Name = @"dodge", DataFormat = DataFormat.FixedSize)]
    public float dodge
    {
      get { return _dodge.m_value; }
      set { _dodge.m_value = value; }
    }

    [ProtoMember(9, IsRequired = true, Name = @"score", DataFormat = DataFormat.FixedSize)]
    public float score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }


    /// <summary>
    /// Tags jump from the float block (2 to 9) back to varint ints here; keeping the tag numbers
    /// unchanged is what lets old encoded tables still load.
    /// </summary>
    [ProtoMember(10, IsRequired = true, Name = @"cost", DataFormat = DataFormat.TwosComplement)]
    public int cost
    {
      get { return _cost.m_value; }
      set { _cost.m_value = value; }
    }

    [ProtoMember(11, IsRequired = true, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp.m_value; }
      set { _exp.m_value = value; }
    }

    [ProtoMember(12, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level.m_value; }
      set { _level.m_value = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Container for a whole equipment upgrade table; like the other list types it exposes a
  /// getter-only list that the deserializer appends into.
  /// </summary>
  [ProtoContract(Name = @"ResEquipUpgradeList")]
  [System.Serializable]
  public class ResEquipUpgradeList : IExtensible
  {
    private readonly List<EquipUpgrade> _list = new List<EquipUpgrade>();
    [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
    public List<EquipUpgrade> list
    {
      get { return _list; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Value-type-like key for wing rows: equality and hashing depend only on level and quality, so
  /// two separately built instances with the same pair are interchangeable as keys.
  /// </summary>
  [ProtoContract(Name = @"ResWingID")]
  [System.Serializable]
	public class ResWingID: IExtensible
	{
		private EvalueInit _level = new EvalueInit(0);
		private EvalueInit _quality = new EvalueInit(0);

		[ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level.m_value; }
			set { _level.m_value = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"quality", DataFormat = DataFormat.TwosComplement)]
		public int quality
		{
			get { return _quality.m_value; }
			set { _quality.m_value = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		/// <summary>
		/// The parameterless constructor is needed by protobuf-net, which creates an empty instance
		/// and then sets level and quality through the properties.
		/// </summary>
		public ResWingID()
		{
		}
		/// <summary>
		/// Convenience constructor for building a lookup key in code; it goes through the property
		/// setters, so the values land in the wrappers just as they do on deserialize.
		/// </summary>
		public ResWingID(int lv_, int qua_)
		{
			level = lv_;
			quality = qua_;
		}
		/// <summary>
		/// The hash reads the current level and quality, so changing either after the key is placed
		/// in a hashed collection makes it unfindable there.
		/// </summary>
		public override int GetHashCode()
		{
			// Packs the pair into one int, for example level 3 and quality 2 give 3002; distinct
			// pairs can still share a hash, such as (1, 1000) and (2, 0) both giving 2000, which
			// Equals then tells apart.
			return level * 1000 + quality;;
		}
		/// <summary>
		/// Typed overload compares the two fields directly; the object overload below routes into
		/// it after its null and type checks.
		/// </summary>
		public bool Equals(ResWingID obj)
		{
			return obj.level == level && obj.quality == quality;
		}
		/// <summary>
		/// Overrides object equality to match GetHashCode, so hashed collections and default
		/// comparers treat equal level/quality pairs as the same key.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(obj == null)
			{
				return false;
			}
			
			// The as cast yields null for any other type, including a CurrencyguideID with the
			// same numbers, so such comparisons return false instead of throwing.
			ResWingID d = obj as ResWingID;
			
			if(d == null)
			{
				return false;
			}
			
			return Equals(d);
		}
	}

  /// <summary>
  /// One wing row keyed by a ResWingID; stat fields here are ints, unlike the float stats of
  /// EquipUpgrade.
  /// </summary>
  [ProtoContract(Name = @"ResWingItem")]
  [System.Serializable]
  public class ResWingItem : IExtensible
  {
    private ResWingID _ID;
    private EvalueInit _costid = new EvalueInit(0);
    private EvalueInit _neednum = new EvalueInit(0);
    private EvalueInit _needexp = new EvalueInit(0);
    private string _icon;
    private EvalueInit _quality = new EvalueInit(0);
    private EvalueInit _hp = new EvalueInit(0);
    private EvalueInit _attack = new EvalueInit(0);
    private EvalueInit _defense = new EvalueInit(0);
    private EvalueInit _magicDefense = new EvalueInit(0);
    private EvalueInit _hit = new EvalueInit(0);
    private EvalueInit _dodge = new EvalueInit(0);
    private EvalueInit _crit = new EvalueInit(0);
    private string _wingmodel;
    /// <summary>
    /// Raw backing list that protobuf-net fills on deserialize; once it has items, reads go through
    /// the wrapper list below instead.
    /// </summary>
    private readonly List<int> _PlayerScale = new List<int>();
    /// <summary>
    /// Starts empty; the PlayerScale getter replaces it with a wrapper built from the raw list on
    /// the first read after the raw list is filled.
    /// </summary>
    private EvalueListInt _PlayerScaleEvalue = new EvalueListInt();
    private Scale _femalePos;
    private readonly List<int> _buffid = new List<int>();
    private EvalueListInt _buffidEvalue = new EvalueListInt();
    private EvalueInit _score = new EvalueInit(0);
    private string _name;
    private string _icon0;

    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.Default)]
    public ResWingID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"costid", DataFormat = DataFormat.TwosComplement)]
    public int costid
    {
      get { return _costid.m_value; }
      set { _costid.m_value = value; }
    }

    [ProtoMember(3, IsRequired = true, Name = @"neednum", DataFormat = DataFormat.TwosComplement)]
    public int neednum
    {
      get { return _neednum.m_value; }
      set { _neednum.m_value = value; }
    }

    [ProtoMember(4, IsRequired = true, Name = @"needexp", DataFormat = DataFormat.TwosComplement)]
    public int needexp
    {
      get { return _needexp.m_value; }
      set { _needexp.m_value = value; }
    }

    [ProtoMember(5, IsRequired = true, Name = @"icon", DataFormat = DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    [ProtoMember(6, IsRequired = true, Name = @"quality", DataFormat = DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }

    [ProtoMember(7, IsRequired = true, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
    public int hp
    {
      get { return _hp.m_value; }
      set { _hp.m_value = value; }
    }

    [ProtoMember(8, IsRequired = true, Name = @"attack", DataFormat = DataFormat.TwosComplement)]
    public int attack
    {
      get { return _attack.m_value; }
      set { _attack.m_value = value; }
    }

    [ProtoMember(9, IsRequired = true, Name = @"defense", DataFormat = DataFormat.TwosComplement)]
    public int defense
    {
      get { return _defense.m_value; }
      set { _defense.m_value = value; }
    }

    [ProtoMember(10, IsRequired = true, Name = @"magicDefense", DataFormat = DataFormat.TwosComplement)]
    public int magicDefense
    {
      get { return _magicDefense.m_value; }
      set { _magicDefense.m_value = value; }
    }

    [ProtoMember(11, IsRequired = true, Name = @"hit", DataFormat = DataFormat.TwosComplement)]
    public int hit
    {
      get { return _hit.m_value; }
      set { _hit.m_value = value; }
    }

    [ProtoMember(12, IsRequired = true, Name = @"dodge", DataFormat = DataFormat.TwosComplement)]
    public int dodge
    {
      get { return _dodge.m_value; }
      set { _dodge.m_value = value; }
    }

    [ProtoMember(13, IsRequired = true, Name = @"crit", DataFormat = DataFormat.TwosComplement)]
    public int crit
    {
      get { return _crit.m_value; }
      set { _crit.m_value = value; }
    }

    [ProtoMember(14, IsRequired = true, Name = @"wingmodel", DataFormat = DataFormat.Default)]
    public string wingmodel
    {
      get { return _wingmodel; }
      set { _wingmodel = value; }
    }
    /// <summary>
    /// Repeated packed-less int field with only a getter, so the deserializer obtains the list
    /// through this getter and adds items to it.
    /// </summary>
    [ProtoMember(15, Name = @"PlayerScale", DataFormat = DataFormat.TwosComplement)]
    public List<int> PlayerScale
    {
      get { 
		// While nothing has been loaded the raw list is returned, which is the list protobuf-net
		// appends into during deserialize.
		if(_PlayerScale.Count == 0)
		{
      		return _PlayerScale; 
		}
		
		// An empty wrapper list is treated as not built yet; if the built wrapper's m_value were
		// still empty, this check would rebuild it on every read.
		if(_PlayerScaleEvalue.m_value.Count == 0)
		{
			_PlayerScaleEvalue = new EvalueListInt(_PlayerScale);
		}
		
		// After the switch, callers and the serializer see the wrapper's list, so items added
		// through this property from now on do not reach _PlayerScale.
		return _PlayerScaleEvalue.m_value;
	  }
    }

    /// <summary>
    /// Required nested message of type Scale; the field starts null until set or deserialized.
    /// </summary>
    [ProtoMember(16, IsRequired = true, Name = @"femalePos", DataFormat = DataFormat.Default)]
    public Scale femalePos
    {
      get { return _femalePos; }
      set { _femalePos = value; }
    }
    /// <summary>
    /// Same two-stage getter as PlayerScale: the raw _buffid list is returned while empty, and the
    /// EvalueListInt wrapper is built and returned once it has items.
    /// </summary>
    [ProtoMember(17, Name = @"buffid", DataFormat = DataFormat.TwosComplement)]
    public List<int> buffid
    {
      get { 
		// An empty list means either no buffs in the row or not yet deserialized; both cases
		// return the raw list.
		if(_buffid.Count == 0)
		{
      		return _buffid; 
		}
		
		if(_buffidEvalue.m_value.Count == 0)
		{
			// Built once from the loaded ids; later reads skip this as long as the wrapper's list
			// stays non-empty.
			_buffidEvalue = new EvalueListInt(_buffid);
		}
		
		return _buffidEvalue.m_value;
	  }
    }

    /// <summary>
    /// Tags 18 to 20 follow the two repeated fields; their order here has no effect on the wire,
    /// only the numbers do.
    /// </summary>
    [ProtoMember(18, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }

    [ProtoMember(19, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    [ProtoMember(20, IsRequired = true, Name = @"icon0", DataFormat = DataFormat.Default)]
    public string icon0
    {
      get { return _icon0; }
      set { _icon0 = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Container for a whole wing table; rows keep their encoded order and are not indexed by
  /// ResWingID here.
  /// </summary>
  [ProtoContract(Name = @"ResWingList")]
  [System.Serializable]
  public class ResWingList : IExtensible
  {
    private readonly List<ResWingItem> _list = new List<ResWingItem>();
    [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
    public List<ResWingItem> list
    {
      get { return _list; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Item id and count pair used as one entry of ResAvatarUpgradeItem.strongcost.
  /// </summary>
  [ProtoContract(Name = @"AvatarStrongCost")]
  [System.Serializable]
  public class AvatarStrongCost : IExtensible
  {
    private EvalueInit _id = new EvalueInit(0);
    private EvalueInit _num = new EvalueInit(0);
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One avatar upgrade row, holding a list of cost entries together with current and next buff ids
  /// and their descriptions.
  /// </summary>
  [ProtoContract(Name = @"ResAvatarUpgradeItem")]
  [System.Serializable]
  public class ResAvatarUpgradeItem : IExtensible
  {
    private EvalueInit _ID = new EvalueInit(0);

    private EvalueInit _quality = new EvalueInit(0);
    private EvalueInit _score = new EvalueInit(0);
    /// <summary>
    /// Getter-only repeated message field; each encoded cost becomes a new AvatarStrongCost
    /// appended in order, and a row with no costs yields an empty list, not null.
    /// </summary>
    private readonly List<AvatarStrongCost> _strongcost = new List<AvatarStrongCost>();
    private EvalueInit _addbuff = new EvalueInit(0);
    private EvalueInit _nextbuff = new EvalueInit(0);
    private string _describe;
    private string _nextdescribe;

    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"quality", DataFormat = DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }

    [ProtoMember(3, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }

    /// <summary>
    /// No IsRequired on a repeated field, since an empty list is simply written as no entries.
    /// </summary>
    [ProtoMember(4, Name = @"strongcost", DataFormat = DataFormat.Default)]
    public List<AvatarStrongCost> strongcost
    {
      get { return _strongcost; }
    }

    [ProtoMember(5, IsRequired = true, Name = @"addbuff", DataFormat = DataFormat.TwosComplement)]
    public int addbuff
    {
      get { return _addbuff.m_value; }
      set { _addbuff.m_value = value; }
    }

    [ProtoMember(6, IsRequired = true, Name = @"nextbuff", DataFormat = DataFormat.TwosComplement)]
    public int nextbuff
    {
      get { return _nextbuff.m_value; }
      set { _nextbuff.m_value = value; }
    }

    [ProtoMember(7, IsRequired = true, Name = @"describe", DataFormat = DataFormat.Default)]
    public string describe
    {
      get { return _describe; }
      set { _describe = value; }
    }

    [ProtoMember(8, IsRequired = true, Name = @"nextdescribe", DataFormat = DataFormat.Default)]
    public string nextdescribe
    {
      get { return _nextdescribe; }
      set { _nextdescribe = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Container for a whole avatar upgrade table, filled the same way as the other list types.
  /// </summary>
  [ProtoContract(Name = @"ResAvatarUpgradeList")]
  [System.Serializable]
  public class ResAvatarUpgradeList : IExtensible
  {
    private readonly List<ResAvatarUpgradeItem> _list = new List<ResAvatarUpgradeItem>();
    [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
    public List<ResAvatarUpgradeItem> list
    {
      get { return _list; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One score suppression row: four FixedSize float factors and two varint int coefficients under
  /// an int ID.
  /// </summary>
  [ProtoContract(Name = @"ResScoreSuppress")]
  [System.Serializable]
  public class ResScoreSuppress : IExtensible
  {
    private EvalueInit _ID = new EvalueInit(0);
    /// <summary>
    /// Float factors use EvalueFloat wrappers, read and written through m_value like the float
    /// stats of EquipUpgrade.
    /// </summary>
    private EvalueFloat _red = new EvalueFloat(0f);
    private EvalueFloat _green = new EvalueFloat(0f);
    private EvalueFloat _firstunpress = new EvalueFloat(0f);
    private EvalueFloat _firstpress = new EvalueFloat(0f);
    private EvalueInit _Hpcoef = new EvalueInit(0);
    private EvalueInit _Carddamage = new EvalueInit(0);

    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    [ProtoMember(2, IsRequired = true, Name = @"red", DataFormat = DataFormat.FixedSize)]
    public float red
    {
      get { return _red.m_value; }
      set { _red.m_value = value; }
    }

    [ProtoMember(3, IsRequired = true, Name = @"green", DataFormat = DataFormat.FixedSize)]
    public float green
    {
      get { return _green.m_value; }
      set { _green.m_value = value; }
    }

    [ProtoMember(4, IsRequired = true, Name = @"firstunpress", DataFormat = DataFormat.FixedSize)]
    public float firstunpress
    {
      get { return _firstunpress.m_value; }
      set { _firstunpress.m_value = value; }
    }

    [ProtoMember(5, IsRequired = true, Name = @"firstpress", DataFormat = DataFormat.FixedSize)]
    public float firstpress
    {
      get { return _firstpress.m_value; }
      set { _firstpress.m_value = value; }
    }

    /// <summary>
    /// The mixed-case names Hpcoef and Carddamage are also the names given in ProtoMember, so
    /// renaming the properties alone leaves the contract names unchanged.
    /// </summary>
    [ProtoMember(6, IsRequired = true, Name = @"Hpcoef", DataFormat = DataFormat.TwosComplement)]
    public int Hpcoef
    {
      get { return _Hpcoef.m_value; }
      set { _Hpcoef.m_value = value; }
    }

    [ProtoMember(7, IsRequired = true, Name = @"Carddamage", DataFormat = DataFormat.TwosComplement)]
    public int Carddamage
    {
      get { return _Carddamage.m_value; }
      set { _Carddamage.m_value = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Container for a whole score suppression table; like the others it is a single getter-only list
  /// that the deserializer appends into.
  /// </summary>
  [ProtoContract(Name = @"ResScoreSuppressList")]
  [System.Serializable]
  public class ResScoreSuppressList : IExtensible
  {
    private readonly List<ResScoreSuppress> _list = new List<ResScoreSuppress>();
    [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
    public List<ResScoreSuppress> list
    {
      get { return _list; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
