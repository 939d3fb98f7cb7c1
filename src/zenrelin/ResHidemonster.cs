/*
 * Defines three nested protobuf-net message contracts. A ResHidemonsterList holds hidemonster
 * records in repeated field 1, and each hidemonster holds four required integers plus a repeated
 * list of Monster entries in field 5. Every integer property reads and writes the m_value of its
 * own EvalueInit wrapper, and each wrapper is constructed with 0. Each class implements
 * IExtensible, so fields the contract does not declare are kept in a lazily created extension
 * object and can be written back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace zenrelin
{
	[ProtoContract(Name = @"Monster")]
	[Serializable]
	public class Monster : IExtensible {
  /// <summary>
  /// Extension store for undeclared fields. It stays null until protobuf-net calls
  /// GetExtensionObject with createIfMissing true, which creates the object and stores it here
  /// through the ref parameter.
  /// </summary>
  private IExtension extensionObject;
  private EvalueInit _id = new EvalueInit(0);
  
  /// <summary>
  /// IsRequired makes protobuf-net write tag 1 even when id is 0. TwosComplement is plain varint
  /// encoding, so a negative value takes ten bytes on the wire.
  /// </summary>
  [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
  public int id {
    get { return _id.m_value; }
    set { _id.m_value = value; }
  }
  private EvalueInit _type = new EvalueInit(0);
  
  [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
  public int type {
    get { return _type.m_value; }
    set { _type.m_value = value; }
  }
  private EvalueInit _rate = new EvalueInit(0);
  
  [ProtoMember(3, IsRequired = true, Name = @"rate", DataFormat = DataFormat.TwosComplement)]
  public int rate {
    get { return _rate.m_value; }
    set { _rate.m_value = value; }
  }

  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

}

[ProtoContract(Name = @"hidemonster")]
[Serializable]
public class hidemonster : IExtensible {
  private IExtension extensionObject;
  private EvalueInit _ID = new EvalueInit(0);
  
  [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
  public int ID {
    get { return _ID.m_value; }
    set { _ID.m_value = value; }
  }
  private EvalueInit _chapter = new EvalueInit(0);
  
  [ProtoMember(2, IsRequired = true, Name = @"chapter", DataFormat = DataFormat.TwosComplement)]
  public int chapter {
    get { return _chapter.m_value; }
    set { _chapter.m_value = value; }
  }
  private EvalueInit _triggerrate = new EvalueInit(0);
  
  [ProtoMember(3, IsRequired = true, Name = @"triggerrate", DataFormat = DataFormat.TwosComplement)]
  public int triggerrate {
    get { return _triggerrate.m_value; }
    set { _triggerrate.m_value = value; }
  }
  private EvalueInit _difficult = new EvalueInit(0);
  
  [ProtoMember(4, IsRequired = true, Name = @"difficult", DataFormat = DataFormat.TwosComplement)]
  public int difficult {
    get { return _difficult.m_value; }
    set { _difficult.m_value = value; }
  }
  /// <summary>
  /// Repeated field 5 has no setter. Deserialization appends each Monster to this readonly list,
  /// which starts empty and is never null, so reading into an object that already holds entries
  /// adds to them.
  /// </summary>
  private readonly List<Monster> _monster = new List<Monster>();
  
  [ProtoMember(5, Name = @"monster", DataFormat = DataFormat.Default)]
  public List<Monster> monster {
    get { return _monster; }
  }

  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

}
	
[ProtoContract(Name = @"ResHidemonsterList")]
[Serializable]
public class ResHidemonsterList : IExtensible {
  private IExtension extensionObject;
  private readonly List<hidemonster> _list = new List<hidemonster>();
  [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
  public List<hidemonster> list {
    get { return _list; }
  }

  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

}

}
