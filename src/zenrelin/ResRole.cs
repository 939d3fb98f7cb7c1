/*
 * Declares the Role record, a flat protobuf-net message of thirteen integer fields, and
 * ResRoleList, which carries any number of Role entries as repeated field 1. Each getter and
 * setter goes through the m_value of its own EvalueInit wrapper, built with 0 when the object is
 * constructed, so a decoded value lands in that wrapper rather than in a plain int field. Both
 * classes keep undeclared wire fields in an extension object, so those fields survive a read and
 * rewrite.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace zenrelin {
[ProtoContract(Name = @"Role")]
[Serializable]
public class Role : IExtensible {
  private IExtension extensionObject;
  /// <summary>
  /// Every property in Role is marked IsRequired, so serialization writes all thirteen of them on
  /// every record, zeros included.
  /// </summary>
  private EvalueInit _ID = new EvalueInit(0);
  
  [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
  public int ID {
    get { return _ID.m_value; }
    set { _ID.m_value = value; }
  }
  private EvalueInit _exp = new EvalueInit(0);
  
  [ProtoMember(2, IsRequired = true, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
  public int exp {
    get { return _exp.m_value; }
    set { _exp.m_value = value; }
  }
  private EvalueInit _maxHP = new EvalueInit(0);
  
  [ProtoMember(3, IsRequired = true, Name = @"maxHP", DataFormat = DataFormat.TwosComplement)]
  public int maxHP {
    get { return _maxHP.m_value; }
    set { _maxHP.m_value = value; }
  }
  private EvalueInit _attack = new EvalueInit(0);
  
  [ProtoMember(4, IsRequired = true, Name = @"attack", DataFormat = DataFormat.TwosComplement)]
  public int attack {
    get { return _attack.m_value; }
    set { _attack.m_value = value; }
  }
  private EvalueInit _defense = new EvalueInit(0);
  
  /// <summary>
  /// The tags jump from 4 to 6, so Role declares no field 5. A field 5 found in incoming data maps
  /// to no property and ends up in the extension object, which matters before giving tag 5 a
  /// meaning here.
  /// </summary>
  [ProtoMember(6, IsRequired = true, Name = @"defense", DataFormat = DataFormat.TwosComplement)]
  public int defense {
    get { return _defense.m_value; }
    set { _defense.m_value = value; }
  }
  private EvalueInit _magicDefense = new EvalueInit(0);
  
  [ProtoMember(7, IsRequired = true, Name = @"magicDefense", DataFormat = DataFormat.TwosComplement)]
  public int magicDefense {
    get { return _magicDefense.m_value; }
    set { _magicDefense.m_value = value; }
  }
  private EvalueInit _hit = new EvalueInit(0);
  
  [ProtoMember(8, IsRequired = true, Name = @"hit", DataFormat = DataFormat.TwosComplement)]
  public int hit {
    get { return _hit.m_value; }
    set { _hit.m_value = value; }
  }
  private EvalueInit _dodge = new EvalueInit(0);
  
  [ProtoMember(9, IsRequired = true, Name = @"dodge", DataFormat = DataFormat.TwosComplement)]
  public int dodge {
    get { return _dodge.m_value; }
    set { _dodge.m_value = value; }
  }
  private EvalueInit _crit = new EvalueInit(0);
  
  [ProtoMember(10, IsRequired = true, Name = @"crit", DataFormat = DataFormat.TwosComplement)]
  public int crit {
    get { return _crit.m_value; }
    set { _crit.m_value = value; }
  }
  private EvalueInit _maxanger = new EvalueInit(0);
  
  [ProtoMember(11, IsRequired = true, Name = @"maxanger", DataFormat = DataFormat.TwosComplement)]
  public int maxanger {
    get { return _maxanger.m_value; }
    set { _maxanger.m_value = value; }
  }
  private EvalueInit _moveSpeed = new EvalueInit(0);
  
  [ProtoMember(12, IsRequired = true, Name = @"moveSpeed", DataFormat = DataFormat.TwosComplement)]
  public int moveSpeed {
    get { return _moveSpeed.m_value; }
    set { _moveSpeed.m_value = value; }
  }
  private EvalueInit _physical = new EvalueInit(0);
  
  [ProtoMember(13, IsRequired = true, Name = @"physical", DataFormat = DataFormat.TwosComplement)]
  public int physical {
    get { return _physical.m_value; }
    set { _physical.m_value = value; }
  }
  private EvalueInit _score = new EvalueInit(0);
  
  [ProtoMember(14, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
  public int score {
    get { return _score.m_value; }
    set { _score.m_value = value; }
  }

  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

}
	
[ProtoContract(Name = @"ResRoleList")]
[Serializable]
public class ResRoleList : IExtensible {
    /// <summary>
    /// Created once and readonly. protobuf-net fills it by adding each decoded Role in the order it
    /// was read, and an input with no field 1 leaves it empty rather than null.
    /// </summary>
    private readonly List<Role> _list = new List<Role>();

    [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
    public List<Role> list {
        get { return _list; }
    }

    private IExtension extensionObject;

    /// <summary>
    /// This is an explicit interface member, so it is reached only through an IExtensible
    /// reference. It passes the private field by ref so that a newly created extension is kept on
    /// this instance.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
}
