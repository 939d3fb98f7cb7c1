/*
 * Holds protobuf-net contracts for two sets of records. ResWeaponStrong records are keyed by a
 * ResWeaponStrongId made of type and id. That key overrides equality and hashing, so two separate
 * key objects with the same pair match in hashed collections. ResWeaponStrongList carries these
 * records in repeated field 1. ComposeWeapon pairs an ID and a condition with a list of
 * ComposeWeaponCost entries, each holding an id and a num, and ResComposeWeaponList wraps those.
 * Numeric fields sit in EvalueInit or EvalueFloat wrappers built with zero, and every class keeps
 * unknown fields in an extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace zenrelin
{
[ProtoContract(Name = @"ResWeaponStrongId")]
[Serializable]
public class ResWeaponStrongId : IExtensible {
  private IExtension extensionObject;
  private EvalueInit _type = new EvalueInit(0);

  /// <summary>
  /// Declaring the two-argument constructor removes the implicit parameterless one, so this empty
  /// constructor is what protobuf-net and plain new calls use. The field initializers still build
  /// each wrapper with 0.
  /// </summary>
  public ResWeaponStrongId()
  {
  }
  
  [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  public int type {
    get { return _type.m_value; }
    set { _type.m_value = value; }
  }
  private EvalueInit _id = new EvalueInit(0);
  
  [ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
  public int id {
    get { return _id.m_value; }
    set { _id.m_value = value; }
  }

  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  /// <summary>
  /// Assigns through the properties, so the values land in the wrappers' m_value. The first
  /// argument becomes type and the second becomes id: new ResWeaponStrongId(2, 15) gives type 2 and
  /// id 15.
  /// </summary>
  public ResWeaponStrongId(int ID_ ,int key_)
  {
      type = ID_;
      id = key_;
  }

  /// <summary>
  /// Packs the pair into one int: type 2 with id 15 gives 2015. Different pairs can collide, for
  /// example type 1 with id 1000 and type 2 with id 0 both give 2000, but Equals still tells them
  /// apart. Because type and id have setters, a key must not be changed while it sits in a
  /// dictionary or set, or lookups will miss it.
  /// </summary>
  public override int GetHashCode()
  {
      return type*1000+id;
  }

  /// <summary>
  /// Typed overload that compares both fields. Passing null returns false instead of throwing.
  /// </summary>
  public bool Equals(ResWeaponStrongId obj)
  {
      return obj != null && obj.type == type && obj.id == id; 
  }

  /// <summary>
  /// Override that collections call. It returns false for null and for objects of other types, and
  /// it passes a ResWeaponStrongId on to the typed overload, so both paths give the same answer.
  /// </summary>
  public override bool Equals(object obj)
  {
      if(obj == null)return false;

      ResWeaponStrongId output = obj as ResWeaponStrongId;

      if (output == null) return false;
      return Equals(output);
  }

}
	
[ProtoContract(Name = @"ResWeaponStrong")]
[Serializable]
public class ResWeaponStrong : IExtensible
{
    /// <summary>
    /// Nested message under tag 1 with no initializer, so it is null until set or decoded. Its
    /// Equals and GetHashCode let callers index ResWeaponStrong records by this key.
    /// </summary>
    private ResWeaponStrongId _ID;
  
  [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.Default)]
  public ResWeaponStrongId ID {
    get { return _ID; }
    set { _ID = value; }
  }
  private IExtension extensionObject;
  private EvalueInit _quality = new EvalueInit(0);
  
  [ProtoMember(2, IsRequired = true, Name = @"quality", DataFormat = DataFormat.TwosComplement)]
  public int quality {
    get { return _quality.m_value; }
    set { _quality.m_value = value; }
  }
  private EvalueFloat _hp = new EvalueFloat(0f);
  
  [ProtoMember(3, IsRequired = true, Name = @"hp", DataFormat = DataFormat.FixedSize)]
  public float hp {
    get { return _hp.m_value; }
    set { _hp.m_value = value; }
  }
  private EvalueFloat _attack = new EvalueFloat(0f);
  
  [ProtoMember(4, IsRequired = true, Name = @"attack", DataFormat = DataFormat.FixedSize)]
  public float attack {
    get { return _attack.m_value; }
    set { _attack.m_value = value; }
  }
  private EvalueFloat _defense = new EvalueFloat(0f);
  
  [ProtoMember(5, IsRequired = true, Name = @"defense", DataFormat = DataFormat.FixedSize)]
  public float defense {
    get { return _defense.m_value; }
    set { _defense.m_value = value; }
  }
  private EvalueFloat _magicDefense = new EvalueFloat(0f);
  
  [ProtoMember(6, IsRequired = true, Name = @"magicDefense", DataFormat = DataFormat.FixedSize)]
  public float magicDefense {
    get { return _magicDefense.m_value; }
    set { _magicDefense.m_value = value; }
  }
  private EvalueFloat _hit = new EvalueFloat(0f);
  
  [ProtoMember(7, IsRequired = true, Name = @"hit", DataFormat = DataFormat.FixedSize)]
  public float hit {
    get { return _hit.m_value; }
    set { _hit.m_value = value; }
  }
  private EvalueFloat _dodge = new EvalueFloat(0f);
  
  [ProtoMember(8, IsRequired = true, Name = @"dodge", DataFormat = DataFormat.FixedSize)]
  public float dodge {
    get { return _dodge.m_value; }
    set { _dodge.m_value = value; }
  }
  private EvalueFloat _crit = new EvalueFloat(0f);
  
  [ProtoMember(9, IsRequired = true, Name = @"crit", DataFormat = DataFormat.FixedSize)]
  public float crit {
    get { return _crit.m_value; }
    set { _crit.m_value = value; }
  }
  private EvalueFloat _score = new EvalueFloat(0f);
  
  [ProtoMember(10, IsRequired = true, Name = @"score", DataFormat = DataFormat.FixedSize)]
  public float score {
    get { return _score.m_value; }
    set { _score.m_value = value; }
  }
  private EvalueFloat _cost = new EvalueFloat(0f);
  
  [ProtoMember(11, IsRequired = true, Name = @"cost", DataFormat = DataFormat.FixedSize)]
  public float cost {
    get { return _cost.m_value; }
    set { _cost.m_value = value; }
  }
  private EvalueFloat _exp = new EvalueFloat(0f);
  
  [ProtoMember(12, IsRequired = true, Name = @"exp", DataFormat = DataFormat.FixedSize)]
  public float exp {
    get { return _exp.m_value; }
    set { _exp.m_value = value; }
  }
  /// <summary>
  /// Repeated tag 13 sits between required tags 12 and 14. protobuf-net still orders output by tag
  /// number, and decoding appends entries to this readonly list.
  /// </summary>
  private readonly List<WeaponItem> _item = new List<WeaponItem>();
  
  [ProtoMember(13, Name = @"item", DataFormat = DataFormat.Default)]
  public List<WeaponItem> item {
    get { return _item; }
  }
  private EvalueInit _equiplevel = new EvalueInit(0);
  
  [ProtoMember(14, IsRequired = true, Name = @"equiplevel", DataFormat = DataFormat.TwosComplement)]
  public int equiplevel {
    get { return _equiplevel.m_value; }
    set { _equiplevel.m_value = value; }
  }

  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

}

[ProtoContract(Name = @"ResWeaponStrongList")]
[Serializable]
public class ResWeaponStrongList : IExtensible 
{
  private IExtension extensionObject;
  
  private readonly List<ResWeaponStrong> _list = new List<ResWeaponStrong>();
  
  [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
  public List<ResWeaponStrong> list {
    get { return _list; }
  }

  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

}

[ProtoContract(Name = @"ComposeWeaponCost")]
[Serializable]
public class ComposeWeaponCost : IExtensible {
  private IExtension extensionObject;
  private EvalueInit _id = new EvalueInit(0);
  
  [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
  public int id {
    get { return _id.m_value; }
    set { _id.m_value = value; }
  }
  private EvalueInit _num = new EvalueInit(0);
  
  [ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
  public int num {
    get { return _num.m_value; }
    set { _num.m_value = value; }
  }

  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

}

[ProtoContract(Name = @"ComposeWeapon")]
[Serializable]
public class ComposeWeapon : IExtensible {
  private IExtension extensionObject;
  private EvalueInit _ID = new EvalueInit(0);
  
  [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
  public int ID {
    get { return _ID.m_value; }
    set { _ID.m_value = value; }
  }
  /// <summary>
  /// Each cost entry is a separate embedded ComposeWeaponCost message under tag 2. An empty list
  /// writes no tag 2 at all.
  /// </summary>
  private readonly List<ComposeWeaponCost> _cost = new List<ComposeWeaponCost>();
  
  [ProtoMember(2, Name = @"cost", DataFormat = DataFormat.Default)]
  public List<ComposeWeaponCost> cost {
    get { return _cost; }
  }
  private EvalueInit _condition = new EvalueInit(0);
  
  [ProtoMember(3, IsRequired = true, Name = @"condition", DataFormat = DataFormat.TwosComplement)]
  public int condition {
    get { return _condition.m_value; }
    set { _condition.m_value = value; }
  }

  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

}

/// <summary>
/// Top-level container for ComposeWeapon records. Like the other list wrappers, it exposes only a
/// getter, so callers add to or clear the existing list rather than replace it.
/// </summary>
[ProtoContract(Name = @"ResComposeWeaponList")]
[Serializable]
public class ResComposeWeaponList : IExtensible {
  private IExtension extensionObject;
  private readonly List<ComposeWeapon> _list = new List<ComposeWeapon>();
  [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
  public List<ComposeWeapon> list {
    get { return _list; }
  }

  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

}
}
