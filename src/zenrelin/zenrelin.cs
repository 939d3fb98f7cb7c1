/*
 * Defines protobuf-net message contracts for data tables. ResItemsList, ResValueDropList and
 * ResRateDropList each wrap one repeated field of ResItem, ValueDrop or RateDrop records, and each
 * drop record holds its own repeated ValueDropItem or RateDropItem entries. Every int and float
 * member is stored inside an EvalueInit or EvalueFloat field, and the public property reads and
 * writes only that wrapper's m_value. Repeated members have no setters, so the deserializer fills
 * the list the getter returns. Several int lists in ResItem switch, once they hold entries, to
 * returning the list of an EvalueListInt built from the backing list.
 */
using System;
using System.Collections.Generic;

namespace zenrelin
{
/// <summary>
/// One record of the item table. On the wire, fields are matched by the tag number in each
/// ProtoMember attribute, not by property name or order, so the numbers already used must stay tied
/// to the same members or stored data will be read into the wrong properties.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResItem")]
  public class ResItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net builds instances through this parameterless constructor by default, so every
    /// wrapper field below already exists, holding its initial value, before any field is read from
    /// the stream.
    /// </summary>
    public ResItem() {}
    
    /// <summary>
    /// The property below goes through m_value only, and the only assignment to _ID is this
    /// initializer, so the same EvalueInit instance holds the ID for the object's whole life.
    /// </summary>
    private EvalueInit _ID = new EvalueInit(default(int));
    /// <summary>
    /// IsRequired makes protobuf-net write this field even when it is 0. TwosComplement encodes it
    /// as a plain varint, so a negative ID takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// Same pattern as _ID: the wrapper is created once, and the property copies plain ints in and
    /// out of its m_value.
    /// </summary>
    private EvalueInit _value = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int value
    {
      get { return _value.m_value; }
      set { _value.m_value = value; }
    }
    /// <summary>
    /// The backing list that deserialization fills. CopyId has no setter, so protobuf-net calls the
    /// getter and adds entries to whatever list it returns, and while this list is empty that is
    /// this list.
    /// </summary>
    private readonly List<int> _CopyId = new List<int>();
    /// <summary>
    /// Starts as a default wrapper. The getter replaces it with one built from _CopyId on the first
    /// read that finds _CopyId non-empty and this wrapper's list empty.
    /// </summary>
    private EvalueListInt _CopyIdEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(3, Name=@"CopyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> CopyId
    {
      get
      {
        // An empty backing list is returned as it is, so the deserializer and any caller add
        // straight into _CopyId until it holds at least one entry.
        if(_CopyId.Count == 0)
        {
          return _CopyId;
        }
        // The wrapper is rebuilt only while its list has no entries. Example: a stream adds three
        // ids to _CopyId; the first read afterwards sees count 3 here, finds the wrapper empty and
        // builds it from _CopyId; later reads skip this branch and return that wrapper's list.
        if(_CopyIdEvalue.m_value.Count == 0)
        {
          _CopyIdEvalue = new EvalueListInt(_CopyId);
        }
        // From this point callers get the wrapper's m_value rather than _CopyId itself.
        // Serialization reads through this getter as well, so the list written out is the one
        // returned here.
        return _CopyIdEvalue.m_value;
      }
    }
  
    private EvalueInit _beginCost = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"beginCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int beginCost
    {
      get { return _beginCost.m_value; }
      set { _beginCost.m_value = value; }
    }
    /// <summary>
    /// Strings are kept in plain fields, not in wrappers, and stay null until they are assigned or
    /// read from a stream.
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Like the other int members, type is written as a required varint. This makes 0
    /// indistinguishable from a value that was set to 0 explicitly.
    /// </summary>
    private EvalueInit _type = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }
    /// <summary>
    /// attr follows the same scheme as CopyId. Deserialized entries land in _attr, and once it has
    /// any, reads switch to the list held in _attrEvalue.
    /// </summary>
    private readonly List<int> _attr = new List<int>();
    private EvalueListInt _attrEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(7, Name=@"attr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> attr
    {
      get
      {
        // Empty backing list: return it directly so additions go into _attr.
        if(_attr.Count == 0)
        {
          return _attr;
        }
        // Build the wrapper from _attr once, on the first read after _attr gains entries. After
        // that the wrapper's list is returned as long as it is non-empty.
        if(_attrEvalue.m_value.Count == 0)
        {
          _attrEvalue = new EvalueListInt(_attr);
        }
        return _attrEvalue.m_value;
      }
    }
  
    /// <summary>
    /// price, like every int here, is kept in its own EvalueInit and is never stored as a bare int
    /// field.
    /// </summary>
    private EvalueInit _price = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int price
    {
      get { return _price.m_value; }
      set { _price.m_value = value; }
    }
    private string _describe;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string describe
    {
      get { return _describe; }
      set { _describe = value; }
    }
    private string _icon;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private EvalueInit _maxHP = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxHP
    {
      get { return _maxHP.m_value; }
      set { _maxHP.m_value = value; }
    }
    private EvalueInit _attack = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack
    {
      get { return _attack.m_value; }
      set { _attack.m_value = value; }
    }
  
    /// <summary>
    /// Tags go straight from 12 to 14. Data carrying tag 13 matches no member, so protobuf-net
    /// stores it in the extension object instead of any property here.
    /// </summary>
    private EvalueInit _defense = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense
    {
      get { return _defense.m_value; }
      set { _defense.m_value = value; }
    }
    private EvalueInit _magicDefense = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicDefense
    {
      get { return _magicDefense.m_value; }
      set { _magicDefense.m_value = value; }
    }
    private EvalueInit _hit = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hit
    {
      get { return _hit.m_value; }
      set { _hit.m_value = value; }
    }
    private EvalueInit _dodge = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dodge
    {
      get { return _dodge.m_value; }
      set { _dodge.m_value = value; }
    }
    private EvalueInit _crit = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int crit
    {
      get { return _crit.m_value; }
      set { _crit.m_value = value; }
    }
    private EvalueInit _angerMul = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"angerMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int angerMul
    {
      get { return _angerMul.m_value; }
      set { _angerMul.m_value = value; }
    }
    /// <summary>
    /// The Mul members from here to parryMul are separate required ints, each with its own wrapper.
    /// Nothing in this class combines them with the base values above.
    /// </summary>
    private EvalueInit _maxHPMul = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"maxHPMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxHPMul
    {
      get { return _maxHPMul.m_value; }
      set { _maxHPMul.m_value = value; }
    }
    private EvalueInit _atkMul = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"atkMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int atkMul
    {
      get { return _atkMul.m_value; }
      set { _atkMul.m_value = value; }
    }
    private EvalueInit _magicMul = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"magicMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicMul
    {
      get { return _magicMul.m_value; }
      set { _magicMul.m_value = value; }
    }
    private EvalueInit _defMul = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"defMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defMul
    {
      get { return _defMul.m_value; }
      set { _defMul.m_value = value; }
    }
    private EvalueInit _magicDefMul = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"magicDefMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicDefMul
    {
      get { return _magicDefMul.m_value; }
      set { _magicDefMul.m_value = value; }
    }
    private EvalueInit _hitMul = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"hitMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hitMul
    {
      get { return _hitMul.m_value; }
      set { _hitMul.m_value = value; }
    }
    private EvalueInit _dodgeMul = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"dodgeMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dodgeMul
    {
      get { return _dodgeMul.m_value; }
      set { _dodgeMul.m_value = value; }
    }
    private EvalueInit _critMul = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"critMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int critMul
    {
      get { return _critMul.m_value; }
      set { _critMul.m_value = value; }
    }
    private EvalueInit _parry = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"parry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int parry
    {
      get { return _parry.m_value; }
      set { _parry.m_value = value; }
    }
    private EvalueInit _parryMul = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"parryMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int parryMul
    {
      get { return _parryMul.m_value; }
      set { _parryMul.m_value = value; }
    }
    private EvalueInit _equiplevel = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"equiplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equiplevel
    {
      get { return _equiplevel.m_value; }
      set { _equiplevel.m_value = value; }
    }
    private EvalueInit _quality = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }
    private EvalueInit _score = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }
    private EvalueInit _salecoin = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"salecoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int salecoin
    {
      get { return _salecoin.m_value; }
      set { _salecoin.m_value = value; }
    }
    /// <summary>
    /// icon1 is a second, independent string field under tag 34. It is not derived from icon.
    /// </summary>
    private string _icon1;
    [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"icon1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon1
    {
      get { return _icon1; }
      set { _icon1 = value; }
    }
    private string _information;
    [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"information", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string information
    {
      get { return _information; }
      set { _information = value; }
    }
    private EvalueInit _color = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name=@"color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int color
    {
      get { return _color.m_value; }
      set { _color.m_value = value; }
    }
    private EvalueInit _gemlevel = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name=@"gemlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gemlevel
    {
      get { return _gemlevel.m_value; }
      set { _gemlevel.m_value = value; }
    }
    private EvalueInit _discount = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int discount
    {
      get { return _discount.m_value; }
      set { _discount.m_value = value; }
    }
    /// <summary>
    /// pos and set are plain required ints. The property named set is legal C# because set is only
    /// a contextual keyword.
    /// </summary>
    private EvalueInit _pos = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(39, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos.m_value; }
      set { _pos.m_value = value; }
    }
    private EvalueInit _set = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(40, IsRequired = true, Name=@"set", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int set
    {
      get { return _set.m_value; }
      set { _set.m_value = value; }
    }
    private string _esdescrib;
    [global::ProtoBuf.ProtoMember(41, IsRequired = true, Name=@"esdescrib", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string esdescrib
    {
      get { return _esdescrib; }
      set { _esdescrib = value; }
    }
    private EvalueInit _star = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(42, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int star
    {
      get { return _star.m_value; }
      set { _star.m_value = value; }
    }
    private EvalueInit _getequip = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(43, IsRequired = true, Name=@"getequip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int getequip
    {
      get { return _getequip.m_value; }
      set { _getequip.m_value = value; }
    }
    /// <summary>
    /// equip exposes its backing list directly, with no wrapper, so deserialized AwakeCost entries
    /// and later caller edits both go into _equip.
    /// </summary>
    private readonly List<AwakeCost> _equip = new List<AwakeCost>();
    [global::ProtoBuf.ProtoMember(44, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AwakeCost> equip
    {
      get { return _equip; }
    }
    /// <summary>
    /// buff uses the same lazy-wrapper scheme as CopyId and attr.
    /// </summary>
    private readonly List<int> _buff = new List<int>();
    private EvalueListInt _buffEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(45, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> buff
    {
      get
      {
        // While _buff is empty, the getter hands out the backing list so the deserializer fills
        // it.
        if(_buff.Count == 0)
        {
          return _buff;
        }
        // Create the wrapper from _buff on the first read after it has entries. Later reads reuse
        // that wrapper while its list is non-empty.
        if(_buffEvalue.m_value.Count == 0)
        {
          _buffEvalue = new EvalueListInt(_buff);
        }
        return _buffEvalue.m_value;
      }
    }
  
    /// <summary>
    /// model is a repeated string field returned as-is. Entries are appended in stream order.
    /// </summary>
    private readonly List<string> _model = new List<string>();
    [global::ProtoBuf.ProtoMember(46, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<string> model
    {
      get { return _model; }
    }
    /// <summary>
    /// Float members use EvalueFloat and DataFormat.FixedSize, so each is written as a four-byte
    /// value whatever its magnitude.
    /// </summary>
    private EvalueFloat _costc = new EvalueFloat(default(float));
    [global::ProtoBuf.ProtoMember(47, IsRequired = true, Name=@"costc", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float costc
    {
      get { return _costc.m_value; }
      set { _costc.m_value = value; }
    }
    private EvalueInit _exp = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(48, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp.m_value; }
      set { _exp.m_value = value; }
    }
    private EvalueInit _damtype = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(49, IsRequired = true, Name=@"damtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int damtype
    {
      get { return _damtype.m_value; }
      set { _damtype.m_value = value; }
    }
    /// <summary>
    /// The nested Scale message is held directly, with no wrapper, and DataFormat.Default writes it
    /// as an embedded message under tag 50.
    /// </summary>
    private Scale _femaleModelScale;
    [global::ProtoBuf.ProtoMember(50, IsRequired = true, Name=@"femaleModelScale", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Scale femaleModelScale
    {
      get { return _femaleModelScale; }
      set { _femaleModelScale = value; }
    }
    /// <summary>
    /// extrascore is tag 51. The next member, rateDis, uses tag 54, so data under tags 52 and 53 is
    /// kept only in the extension object.
    /// </summary>
    private EvalueInit _extrascore = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(51, IsRequired = true, Name=@"extrascore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int extrascore
    {
      get { return _extrascore.m_value; }
      set { _extrascore.m_value = value; }
    }
  
    /// <summary>
    /// rateDis and discountWeight below follow the CopyId scheme. The backing list receives
    /// deserialized entries, and once it has any, reads return the wrapper's list.
    /// </summary>
    private readonly List<int> _rateDis = new List<int>();
    private EvalueListInt _rateDisEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(54, Name=@"rateDis", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> rateDis
    {
      get
      {
        // Empty: return _rateDis so it can be filled in place.
        if(_rateDis.Count == 0)
        {
          return _rateDis;
        }
        // Build the wrapper from _rateDis only while the wrapper's list has no entries.
        if(_rateDisEvalue.m_value.Count == 0)
        {
          _rateDisEvalue = new EvalueListInt(_rateDis);
        }
        return _rateDisEvalue.m_value;
      }
    }
  
    private readonly List<int> _discountWeight = new List<int>();
    private EvalueListInt _discountWeightEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(55, Name=@"discountWeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> discountWeight
    {
      get
      {
        // Empty: return _discountWeight so the deserializer adds to it.
        if(_discountWeight.Count == 0)
        {
          return _discountWeight;
        }
        // Build the wrapper once _discountWeight holds entries and the wrapper is still empty.
        if(_discountWeightEvalue.m_value.Count == 0)
        {
          _discountWeightEvalue = new EvalueListInt(_discountWeight);
        }
        return _discountWeightEvalue.m_value;
      }
    }
  
    private EvalueInit _sysinfo = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(56, IsRequired = true, Name=@"sysinfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sysinfo
    {
      get { return _sysinfo.m_value; }
      set { _sysinfo.m_value = value; }
    }
    private EvalueInit _awake = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(57, IsRequired = true, Name=@"awake", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int awake
    {
      get { return _awake.m_value; }
      set { _awake.m_value = value; }
    }
    /// <summary>
    /// ratio and buygold are fixed-size floats. Their stored default is 0f, and because they are
    /// required they are written even at that value.
    /// </summary>
    private EvalueFloat _ratio = new EvalueFloat(default(float));
    [global::ProtoBuf.ProtoMember(58, IsRequired = true, Name=@"ratio", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float ratio
    {
      get { return _ratio.m_value; }
      set { _ratio.m_value = value; }
    }
    private EvalueFloat _buygold = new EvalueFloat(default(float));
    [global::ProtoBuf.ProtoMember(59, IsRequired = true, Name=@"buygold", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float buygold
    {
      get { return _buygold.m_value; }
      set { _buygold.m_value = value; }
    }
    /// <summary>
    /// deequip holds nested Item messages in its backing list, returned directly, the same as
    /// equip.
    /// </summary>
    private readonly List<Item> _deequip = new List<Item>();
    [global::ProtoBuf.ProtoMember(60, Name=@"deequip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Item> deequip
    {
      get { return _deequip; }
    }
    private EvalueInit _level = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(61, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level.m_value; }
      set { _level.m_value = value; }
    }
    private EvalueInit _randomInfoNumber = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(62, IsRequired = true, Name=@"randomInfoNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int randomInfoNumber
    {
      get { return _randomInfoNumber.m_value; }
      set { _randomInfoNumber.m_value = value; }
    }
    /// <summary>
    /// Holds fields from the stream whose tags match no member of this class, so they can be
    /// written back out. It stays null until protobuf-net asks for it with createIfMissing set to
    /// true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it can be reached only through the IExtensible interface.
    /// protobuf-net calls it while reading and writing, passing the field by ref so the helper can
    /// create and store the object on first use.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Root message of the item table: a single repeated field of ResItem records under tag 1. The
  /// list has no setter, so merging a stream into an instance that already holds records appends to
  /// them instead of replacing them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResItemsList")]
  public class ResItemsList : global::ProtoBuf.IExtensible
  {
    public ResItemsList() {}
    /// <summary>
    /// readonly ensures the getter always returns this same list, which protobuf-net relies on when
    /// it adds records through the getter.
    /// </summary>
    private readonly List<ResItem> _list = new List<ResItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ResItem> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One entry of a value drop: an id, a count and a weight. All three are required varints,
  /// written even when they are 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ValueDropItem")]
  public class ValueDropItem : global::ProtoBuf.IExtensible
  {
    public ValueDropItem() {}
    
    private EvalueInit _id = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }
    private EvalueInit _num = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }
    private EvalueInit _weight = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weight
    {
      get { return _weight.m_value; }
      set { _weight.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Groups ValueDropItem entries under an ID. items has no setter and is filled in place, in
  /// stream order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ValueDrop")]
  public class ValueDrop : global::ProtoBuf.IExtensible
  {
    public ValueDrop() {}
    
    private EvalueInit _ID = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// Entries keep the order in which they appear in the stream. Nothing here checks ids for
    /// duplicates.
    /// </summary>
    private readonly List<ValueDropItem> _items = new List<ValueDropItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ValueDropItem> items
    {
      get { return _items; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Root message for the value drop table: a repeated ValueDrop field under tag 1, filled in place
  /// like ResItemsList.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResValueDropList")]
  public class ResValueDropList : global::ProtoBuf.IExtensible
  {
    public ResValueDropList() {}
    private readonly List<ValueDrop> _list = new List<ValueDrop>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ValueDrop> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One entry of a rate drop. Unlike the other records, its last three members are optional and
  /// declare default values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RateDropItem")]
  public class RateDropItem : global::ProtoBuf.IExtensible
  {
    public RateDropItem() {}
    
    private EvalueInit _id = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }
    private EvalueInit _num = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }
    /// <summary>
    /// The initializer and the DefaultValue attribute both use 10000 and must change together.
    /// protobuf-net skips writing rate when it equals 10000, and a reader that finds no rate field
    /// leaves the initializer's 10000 in place. Example: rate 10000 is omitted and reads back as
    /// 10000, while rate 5000 is written and reads back as 5000.
    /// </summary>
    private EvalueInit _rate = new EvalueInit(10000);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(10000)]
    public int rate
    {
      get { return _rate.m_value; }
      set { _rate.m_value = value; }
    }
    /// <summary>
    /// Optional with default 0: a numFix of 0 is not written, and an absent field reads back as 0
    /// from the initializer.
    /// </summary>
    private EvalueInit _numFix = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"numFix", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(0)]
    public int numFix
    {
      get { return _numFix.m_value; }
      set { _numFix.m_value = value; }
    }
    /// <summary>
    /// Optional int with default 0. It is unrelated to ResItem's string information member.
    /// </summary>
    private EvalueInit _information = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"information", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(0)]
    public int information
    {
      get { return _information.m_value; }
      set { _information.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A rate drop record: an ID, a judge value, a list of RateDropItem entries and a coin count.
  /// Tags 1, 2 and 4 are required, so they are written even at 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RateDrop")]
  public class RateDrop : global::ProtoBuf.IExtensible
  {
    public RateDrop() {}
    
    private EvalueInit _ID = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _judge = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"judge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int judge
    {
      get { return _judge.m_value; }
      set { _judge.m_value = value; }
    }
    /// <summary>
    /// items uses tag 3, which lies between the required scalar tags. Tag order, not member order
    /// in the class, decides where each value is matched.
    /// </summary>
    private readonly List<RateDropItem> _items = new List<RateDropItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RateDropItem> items
    {
      get { return _items; }
    }
  
    /// <summary>
    /// coinnum follows the items list in the class but is a separate required int under tag 4.
    /// </summary>
    private EvalueInit _coinnum = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"coinnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int coinnum
    {
      get { return _coinnum.m_value; }
      set { _coinnum.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Root message for the rate drop table: a repeated RateDrop field under tag 1, with the same
  /// append-in-place behaviour as the other list roots.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRateDropList")]
  public class ResRateDropList : global::ProtoBuf.IExtensible
  {
    public ResRateDropList() {}
    private readonly List<RateDrop> _list = new List<RateDrop>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RateDrop> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs an id with a count, both required varints. It has no list wrapper or root message of its
  /// own here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardExchangeToItem")]
  public class CardExchangeToItem : global::ProtoBuf.IExtensible
  {
    public CardExchangeToItem() {}
    
    private EvalueInit _id = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }
    private EvalueInit _num = new EvalueInit(default(int));
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
