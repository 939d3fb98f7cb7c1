/*
 * Describes a weapon record as the protobuf-net message ResWeapon, plus a ResWeaponList that wraps
 * any number of them in repeated field 1. ResWeapon mixes four kinds of value: an ID of type
 * WeaponId serialized as a nested message, integer fields backed by EvalueInit wrappers, float
 * fields backed by EvalueFloat wrappers, and plain string fields. It also carries a repeated
 * WeaponItem list in field 30. The wrappers are constructed with zero, and the strings are null
 * until set or decoded. Unknown fields in either message are held in the extension object, so data
 * written with extra tags is kept on a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    [ProtoContract(Name = @"ResWeapon")]
    [Serializable]
    public class ResWeapon : IExtensible {
  /// <summary>
  /// Unlike the other fields, this one has no wrapper and no initializer, so it stays null until
  /// set or decoded. DataFormat.Default writes it under tag 1 as an embedded, length-prefixed
  /// message.
  /// </summary>
  private WeaponId _ID;
  
  [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.Default)]
  public WeaponId ID {
    get { return _ID; }
    set { _ID = value; }
  }

  /// <summary>
  /// Integer fields keep their value in EvalueInit.m_value. The property is the only path to it, so
  /// the serializer reads and writes through this getter and setter.
  /// </summary>
  private EvalueInit _type = new EvalueInit(0);

  [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  public int type {
    get { return _type.m_value; }
    set { _type.m_value = value; }
  }
  private EvalueInit _giveornot = new EvalueInit(0);
  
  [ProtoMember(3, IsRequired = true, Name = @"giveornot", DataFormat = DataFormat.TwosComplement)]
  public int giveornot {
    get { return _giveornot.m_value; }
    set { _giveornot.m_value = value; }
  }
  private EvalueInit _set = new EvalueInit(0);
  
  [ProtoMember(4, IsRequired = true, Name = @"set", DataFormat = DataFormat.TwosComplement)]
  public int set {
    get { return _set.m_value; }
    set { _set.m_value = value; }
  }
  /// <summary>
  /// String fields are stored directly and default to null, while the numeric fields get their
  /// wrapper objects built with zero.
  /// </summary>
  private string _icon;
  
  [ProtoMember(5, IsRequired = true, Name = @"icon", DataFormat = DataFormat.Default)]
  public string icon {
    get { return _icon; }
    set { _icon = value; }
  }
  private string _head;
  
  [ProtoMember(6, IsRequired = true, Name = @"head", DataFormat = DataFormat.Default)]
  public string head {
    get { return _head; }
    set { _head = value; }
  }
  private EvalueInit _qualityid = new EvalueInit(0);
  
  [ProtoMember(7, IsRequired = true, Name = @"qualityid", DataFormat = DataFormat.TwosComplement)]
  public int qualityid {
    get { return _qualityid.m_value; }
    set { _qualityid.m_value = value; }
  }
  private string _describ;
  
  [ProtoMember(8, IsRequired = true, Name = @"describ", DataFormat = DataFormat.Default)]
  public string describ {
    get { return _describ; }
    set { _describ = value; }
  }
  private EvalueInit _equiplevel = new EvalueInit(0);
  
  [ProtoMember(9, IsRequired = true, Name = @"equiplevel", DataFormat = DataFormat.TwosComplement)]
  public int equiplevel {
    get { return _equiplevel.m_value; }
    set { _equiplevel.m_value = value; }
  }
  private string _name;
  
  [ProtoMember(10, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
  public string name {
    get { return _name; }
    set { _name = value; }
  }
  private string _weapondescrib;
  
  [ProtoMember(11, IsRequired = true, Name = @"weapondescrib", DataFormat = DataFormat.Default)]
  public string weapondescrib {
    get { return _weapondescrib; }
    set { _weapondescrib = value; }
  }
  private string _effectdescrib;
  
  [ProtoMember(12, IsRequired = true, Name = @"effectdescrib", DataFormat = DataFormat.Default)]
  public string effectdescrib {
    get { return _effectdescrib; }
    set { _effectdescrib = value; }
  }
  /// <summary>
  /// Float fields use EvalueFloat wrappers constructed with 0f. FixedSize writes each float as a
  /// four-byte value, so every float costs the same space whatever it holds.
  /// </summary>
  private EvalueFloat _cost = new EvalueFloat(0f);

  [ProtoMember(13, IsRequired = true, Name = @"cost", DataFormat = DataFormat.FixedSize)]
  public float cost {
    get { return _cost.m_value; }
    set { _cost.m_value = value; }
  }
  private EvalueFloat _exp = new EvalueFloat(0f);
  
  [ProtoMember(14, IsRequired = true, Name = @"exp", DataFormat = DataFormat.FixedSize)]
  public float exp {
    get { return _exp.m_value; }
    set { _exp.m_value = value; }
  }
  private EvalueFloat _hp = new EvalueFloat(0f);
  
  [ProtoMember(15, IsRequired = true, Name = @"hp", DataFormat = DataFormat.FixedSize)]
  public float hp {
    get { return _hp.m_value; }
    set { _hp.m_value = value; }
  }
  private EvalueFloat _attack = new EvalueFloat(0f);
  
  [ProtoMember(16, IsRequired = true, Name = @"attack", DataFormat = DataFormat.FixedSize)]
  public float attack {
    get { return _attack.m_value; }
    set { _attack.m_value = value; }
  }
  private EvalueFloat _defense = new EvalueFloat(0f);
  
  [ProtoMember(17, IsRequired = true, Name = @"defense", DataFormat = DataFormat.FixedSize)]
  public float defense {
    get { return _defense.m_value; }
    set { _defense.m_value = value; }
  }
  private EvalueFloat _magicDefense = new EvalueFloat(0f);
  
  [ProtoMember(18, IsRequired = true, Name = @"magicDefense", DataFormat = DataFormat.FixedSize)]
  public float magicDefense {
    get { return _magicDefense.m_value; }
    set { _magicDefense.m_value = value; }
  }
  private EvalueFloat _hit = new EvalueFloat(0f);
  
  [ProtoMember(19, IsRequired = true, Name = @"hit", DataFormat = DataFormat.FixedSize)]
  public float hit {
    get { return _hit.m_value; }
    set { _hit.m_value = value; }
  }
  private EvalueFloat _dodge = new EvalueFloat(0f);
  
  [ProtoMember(20, IsRequired = true, Name = @"dodge", DataFormat = DataFormat.FixedSize)]
  public float dodge {
    get { return _dodge.m_value; }
    set { _dodge.m_value = value; }
  }
  private EvalueFloat _crit = new EvalueFloat(0f);
  
  [ProtoMember(21, IsRequired = true, Name = @"crit", DataFormat = DataFormat.FixedSize)]
  public float crit {
    get { return _crit.m_value; }
    set { _crit.m_value = value; }
  }
  /// <summary>
  /// level sits among the float fields but is an int, so it uses EvalueInit and varint encoding.
  /// Changing its type would change its wire format under tag 22.
  /// </summary>
  private EvalueInit _level = new EvalueInit(0);
  
  [ProtoMember(22, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
  public int level {
    get { return _level.m_value; }
    set { _level.m_value = value; }
  }
  private EvalueFloat _score = new EvalueFloat(0f);
  
  [ProtoMember(23, IsRequired = true, Name = @"score", DataFormat = DataFormat.FixedSize)]
  public float score {
    get { return _score.m_value; }
    set { _score.m_value = value; }
  }
  private string _prefabRight;
  
  [ProtoMember(24, IsRequired = true, Name = @"prefabRight", DataFormat = DataFormat.Default)]
  public string prefabRight {
    get { return _prefabRight; }
    set { _prefabRight = value; }
  }
  private string _prefabLeft;
  
  [ProtoMember(25, IsRequired = true, Name = @"prefabLeft", DataFormat = DataFormat.Default)]
  public string prefabLeft {
    get { return _prefabLeft; }
    set { _prefabLeft = value; }
  }
  private EvalueInit _weaponKind = new EvalueInit(0);
  
  [ProtoMember(26, IsRequired = true, Name = @"weaponKind", DataFormat = DataFormat.TwosComplement)]
  public int weaponKind {
    get { return _weaponKind.m_value; }
    set { _weaponKind.m_value = value; }
  }
  private EvalueInit _damtype = new EvalueInit(0);
  
  [ProtoMember(27, IsRequired = true, Name = @"damtype", DataFormat = DataFormat.TwosComplement)]
  public int damtype {
    get { return _damtype.m_value; }
    set { _damtype.m_value = value; }
  }
  private EvalueInit _femaleModelScale = new EvalueInit(0);
  
  [ProtoMember(28, IsRequired = true, Name = @"femaleModelScale", DataFormat = DataFormat.TwosComplement)]
  public int femaleModelScale {
    get { return _femaleModelScale.m_value; }
    set { _femaleModelScale.m_value = value; }
  }
  private EvalueInit _upgradelevel = new EvalueInit(0);
  
  [ProtoMember(29, IsRequired = true, Name = @"upgradelevel", DataFormat = DataFormat.TwosComplement)]
  public int upgradelevel {
    get { return _upgradelevel.m_value; }
    set { _upgradelevel.m_value = value; }
  }
  /// <summary>
  /// Repeated tag 30 has no IsRequired because repeated fields are written once per element. An
  /// empty list writes nothing, and decoding appends to this same readonly instance.
  /// </summary>
  private readonly List<WeaponItem> _item = new List<WeaponItem>();
  
  [ProtoMember(30, Name = @"item", DataFormat = DataFormat.Default)]
  public List<WeaponItem> item {
    get { return _item; }
  }

  /// <summary>
  /// This field is declared after the properties, but its place in the class has no effect on wire
  /// order, which protobuf-net takes from the tag numbers.
  /// </summary>
  private IExtension extensionObject;

  /// <summary>
  /// Calls the shared Extensible helper with a ref to the private field. The lazily created
  /// extension is therefore cached on this object, and later calls with createIfMissing false
  /// return it.
  /// </summary>
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	
/// <summary>
/// Top-level container for ResWeapon records. A whole set is read by deserializing this type and
/// walking list, which keeps the order in which the entries were written.
/// </summary>
[ProtoContract(Name = @"ResWeaponList")]
    [Serializable]
    public class ResWeaponList : IExtensible {
    private readonly List<ResWeapon> _list = new List<ResWeapon>();

    [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
    public List<ResWeapon> list {
        get { return _list; }
    }

    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
}
