#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;

namespace tortador {
  
  [global::ProtoBuf.ProtoContract(Name=@"SCClientLuaRsp")]
  [global::System.Serializable]
  public partial class SCClientLuaRsp : global::ProtoBuf.IExtensible {
    /// <summary>
    /// protobuf-net uses this parameterless constructor to create an instance before reading fields
    /// into it. Field initializers still run, so optional members start at their declared defaults
    /// and list members start as empty lists.
    /// </summary>
    public SCClientLuaRsp() {}

    /// <summary>
    /// Required tag 1, encoded as a length-prefixed UTF-8 string. The backing field has no
    /// initializer, so it is null until assigned, unlike the optional strings elsewhere that start
    /// as empty.
    /// </summary>
    private string _cmd;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string cmd {
      get { return _cmd; }
      set { _cmd = value; }
    }
    /// <summary>
    /// Required tag 2, encoded like cmd; it is also null until assigned.
    /// </summary>
    private string _body;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string body {
      get { return _body; }
      set { _body = value; }
    }
    /// <summary>
    /// Optional tag 3. Its DefaultValue is 0, so protobuf-net leaves it off the wire when it is 0,
    /// and a reader that finds no tag 3 keeps the 0 from the initializer; "sent as 0" and "not
    /// sent" therefore read back the same. TwosComplement means a plain varint: a small positive
    /// value such as 5 costs one byte, but any negative value such as -1 costs ten.
    /// </summary>
    private int _err = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int err {
      get { return _err; }
      set { _err = value; }
    }
    /// <summary>
    /// Optional tag 4. It is omitted when false, so a reader sees false both when the sender wrote
    /// false and when it wrote nothing.
    /// </summary>
    private bool _err_inside = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"err_inside", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool err_inside {
      get { return _err_inside; }
      set { _err_inside = value; }
    }
    /// <summary>
    /// Stores any fields whose tags this class does not declare, so a message that is read and
    /// written back keeps them. GetExtensionObject creates the store only when createIfMissing is
    /// true; otherwise it may return null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"SCClientSignUIRsq")]
  [global::System.Serializable]
  public partial class SCClientSignUIRsq : global::ProtoBuf.IExtensible {
    public SCClientSignUIRsq() {}

    /// <summary>
    /// Required tag 1. It is written even when 0, and each negative count would take ten varint
    /// bytes.
    /// </summary>
    private int _signed_count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"signed_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int signed_count {
      get { return _signed_count; }
      set { _signed_count = value; }
    }
    /// <summary>
    /// Required bools at tags 2 and 3. Each is always written as a key byte plus a value byte of 0
    /// or 1.
    /// </summary>
    private bool _is_signin;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"is_signin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_signin {
      get { return _is_signin; }
      set { _is_signin = value; }
    }
    private bool _signed_vip;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"signed_vip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool signed_vip {
      get { return _signed_vip; }
      set { _signed_vip = value; }
    }
    /// <summary>
    /// Per-instance store for unknown tags, as in the other message classes.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"CSClientPushReq")]
  [global::System.Serializable]
  public partial class CSClientPushReq : global::ProtoBuf.IExtensible {
    public CSClientPushReq() {}

    /// <summary>
    /// Repeated tag 1 with no setter. The list exists from construction, and protobuf-net adds each
    /// decoded id to it, so deserializing into an instance that already holds ids appends to them
    /// rather than replacing them. No packed option is set, so each id is written as its own
    /// key-plus-varint pair, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _push_ids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"push_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> push_ids {
      get { return _push_ids; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"CSAvatarWingHideReq")]
  [global::System.Serializable]
  public partial class CSAvatarWingHideReq : global::ProtoBuf.IExtensible {
    public CSAvatarWingHideReq() {}

    /// <summary>
    /// Required tag 1. Because it is always written, even false costs two bytes: key 0x08 and value
    /// 0x00.
    /// </summary>
    private bool _hide;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"hide", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hide {
      get { return _hide; }
      set { _hide = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"CSAvatarWingUseReq")]
  [global::System.Serializable]
  public partial class CSAvatarWingUseReq : global::ProtoBuf.IExtensible {
    public CSAvatarWingUseReq() {}

    /// <summary>
    /// Required int at tag 1. For example, 3 encodes as the two bytes 0x08 0x03.
    /// </summary>
    private int _use;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"use", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int use {
      get { return _use; }
      set { _use = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"SCNoticeInfo")]
  [global::System.Serializable]
  public partial class SCNoticeInfo : global::ProtoBuf.IExtensible {
    public SCNoticeInfo() {}

    /// <summary>
    /// Required tag 1, sent even when 0.
    /// </summary>
    private int _version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int version {
      get { return _version; }
      set { _version = value; }
    }
    /// <summary>
    /// Optional tag 2, skipped when false and read back as false when absent.
    /// </summary>
    private bool _customer_nt = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"customer_nt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool customer_nt {
      get { return _customer_nt; }
      set { _customer_nt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"SCNoticeVersionPush")]
  [global::System.Serializable]
  public partial class SCNoticeVersionPush : global::ProtoBuf.IExtensible {
    public SCNoticeVersionPush() {}

    /// <summary>
    /// Required tag 1 and the only field. For example, 300 encodes as 0x08 0xAC 0x02: the low seven
    /// bits 0x2C with the continuation bit set, then 300 shifted right by 7, which is 2.
    /// </summary>
    private int _version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int version {
      get { return _version; }
      set { _version = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"CSActivityViewEnter")]
  [global::System.Serializable]
  public partial class CSActivityViewEnter : global::ProtoBuf.IExtensible {
    public CSActivityViewEnter() {}

    /// <summary>
    /// Required tag 1, held as a long so values beyond the int range are kept. The varint grows to
    /// at most ten bytes.
    /// </summary>
    private long _screen;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"screen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long screen {
      get { return _screen; }
      set { _screen = value; }
    }
    /// <summary>
    /// Required ints at tags 2 and 3, always written.
    /// </summary>
    private int _x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int x {
      get { return _x; }
      set { _x = value; }
    }
    private int _y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int y {
      get { return _y; }
      set { _y = value; }
    }
    /// <summary>
    /// Declared before status but given tag 5, while status has tag 4. Only the numbers matter on
    /// the wire, so moving declarations is harmless, but changing a tag number breaks compatibility
    /// with any peer that still uses the old number.
    /// </summary>
    private int _z;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int z {
      get { return _z; }
      set { _z = value; }
    }
    /// <summary>
    /// Required tag 4, written even when 0.
    /// </summary>
    private int _status;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Repeated tag 6 with no setter. Decoded ids are appended to this list, and an empty list
    /// writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _buffs = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(6, Name=@"buffs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> buffs {
      get { return _buffs; }
    }

    /// <summary>
    /// Optional tag 10, skipped when 0. Tags 7 to 9 are not declared in this class, so a peer that
    /// sends them has those values kept in the extension store rather than in a property.
    /// </summary>
    private int _statusData = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"statusData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int statusData {
      get { return _statusData; }
      set { _statusData = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"SCActivityViewEnter")]
  [global::System.Serializable]
  public partial class SCActivityViewEnter : global::ProtoBuf.IExtensible {
    public SCActivityViewEnter() {}

    /// <summary>
    /// Repeated tag 1 of nested messages. Each entry is written as its own length-prefixed
    /// SCActivityViewEnterNotify, and reading adds one new instance per occurrence to this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SCActivityViewEnterNotify> _list = new global::System.Collections.Generic.List<SCActivityViewEnterNotify>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SCActivityViewEnterNotify> list {
      get { return _list; }
    }

    /// <summary>
    /// Unknown-tag store, created on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"Pet")]
  [global::System.Serializable]
  public partial class Pet : global::ProtoBuf.IExtensible {
    public Pet() {}

    /// <summary>
    /// The backing fields for tags 5, 16 and 17 are declared here, apart from their properties
    /// further down, which does not affect the encoding. _ptype starts as the empty string, which
    /// matches its DefaultValue, so an untouched value is not written.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _random_skills = new global::System.Collections.Generic.List<int>();
    private string _ptype = "";
    private readonly global::System.Collections.Generic.List<int> _inborn_skills = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Tags 1 to 3 are required ints and are always written.
    /// </summary>
    private int _pet_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_id {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    private int _pet_idx;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pet_idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_idx {
      get { return _pet_idx; }
      set { _pet_idx = value; }
    }
    private int _pet_lev;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pet_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_lev {
      get { return _pet_lev; }
      set { _pet_lev = value; }
    }
    /// <summary>
    /// pet_hp is a long at required tag 4, while HP at tag 6 is a separate int. Nothing in this
    /// class relates the two values.
    /// </summary>
    private long _pet_hp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"pet_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long pet_hp {
      get { return _pet_hp; }
      set { _pet_hp = value; }
    }
    /// <summary>
    /// Repeated tag 5 with no setter. Decoded ids are added to the list that already exists.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"random_skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> random_skills {
      get { return _random_skills; }
    }

    /// <summary>
    /// Required ints at tags 6 to 9. Each is written even when 0.
    /// </summary>
    private int _HP;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"HP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int HP {
      get { return _HP; }
      set { _HP = value; }
    }
    private int _attack;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack {
      get { return _attack; }
      set { _attack = value; }
    }
    private int _defense;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense {
      get { return _defense; }
      set { _defense = value; }
    }
    private int _magicDefense;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicDefense {
      get { return _magicDefense; }
      set { _magicDefense = value; }
    }
    /// <summary>
    /// Required string at tag 10. It has no initializer, so it is null until assigned.
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Optional tag 11, skipped when false.
    /// </summary>
    private bool _dead = default(bool);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"dead", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool dead {
      get { return _dead; }
      set { _dead = value; }
    }
    /// <summary>
    /// The optional values at tags 12 to 15 default to 0 and are skipped when 0. A reader therefore
    /// cannot tell an explicit 0 from an absent value, and the class itself does not compare them
    /// with the current values or with the min fields at tags 18 to 21.
    /// </summary>
    private int _maxHP = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxHP {
      get { return _maxHP; }
      set { _maxHP = value; }
    }
    private int _maxatk = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"maxatk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxatk {
      get { return _maxatk; }
      set { _maxatk = value; }
    }
    private int _maxdef = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"maxdef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxdef {
      get { return _maxdef; }
      set { _maxdef = value; }
    }
    private int _maxmgd = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"maxmgd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxmgd {
      get { return _maxmgd; }
      set { _maxmgd = value; }
    }
    /// <summary>
    /// Optional string at tag 16. An empty string equals the DefaultValue, so it is not written,
    /// and an absent tag leaves the empty string from the initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"ptype", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ptype {
      get { return _ptype; }
      set { _ptype = value; }
    }
    /// <summary>
    /// Repeated tag 17. Decoded values are appended to the existing list, as with random_skills.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, Name=@"inborn_skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> inborn_skills {
      get { return _inborn_skills; }
    }

    /// <summary>
    /// The optional ints at tags 18 to 21 follow the same rule as tags 12 to 15: they are skipped
    /// when 0 and read back as 0 when absent.
    /// </summary>
    private int _minHP = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"minHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int minHP {
      get { return _minHP; }
      set { _minHP = value; }
    }
    private int _minatk = default(int);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"minatk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int minatk {
      get { return _minatk; }
      set { _minatk = value; }
    }
    private int _mindef = default(int);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"mindef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mindef {
      get { return _mindef; }
      set { _mindef = value; }
    }
    private int _minmgd = default(int);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"minmgd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int minmgd {
      get { return _minmgd; }
      set { _minmgd = value; }
    }
    /// <summary>
    /// Unknown-tag store for Pet.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"PetTeamInfo")]
  [global::System.Serializable]
  public partial class PetTeamInfo : global::ProtoBuf.IExtensible {
    public PetTeamInfo() {}

    /// <summary>
    /// Repeated tag 1 of nested Pet messages, each written length-prefixed. An empty list writes
    /// nothing, so an empty team encodes as an empty PetTeamInfo body.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Pet> _pets = new global::System.Collections.Generic.List<Pet>();
    [global::ProtoBuf.ProtoMember(1, Name=@"pets", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Pet> pets {
      get { return _pets; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"SCActivityViewEnterNotify")]
  [global::System.Serializable]
  public partial class SCActivityViewEnterNotify : global::ProtoBuf.IExtensible {
    public SCActivityViewEnterNotify() {}

    /// <summary>
    /// Optional long at tag 1, skipped when 0. In the other messages of this file that have a first
    /// tag, that tag is required.
    /// </summary>
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid {
      get { return _rid; }
      set { _rid = value; }
    }
    /// <summary>
    /// Required string at tag 2. It is null until assigned.
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Required ints at tags 3 to 5. Each is written even when 0.
    /// </summary>
    private int _vip;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _avatar;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar {
      get { return _avatar; }
      set { _avatar = value; }
    }
    private int _weapon;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weapon {
      get { return _weapon; }
      set { _weapon = value; }
    }
    /// <summary>
    /// Tag 29 is declared among the low tags. Keys for tags 1 to 15 fit in one byte, while tags 16
    /// and above need two, so every field from 16 to 38 in this class costs one extra byte when it
    /// is written.
    /// </summary>
    private int _assis_weapon = default(int);
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"assis_weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int assis_weapon {
      get { return _assis_weapon; }
      set { _assis_weapon = value; }
    }
    /// <summary>
    /// Optional tags 12 and 13, skipped when 0.
    /// </summary>
    private int _wing_lev = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"wing_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_lev {
      get { return _wing_lev; }
      set { _wing_lev = value; }
    }
    private int _wing_adv = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"wing_adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_adv {
      get { return _wing_adv; }
      set { _wing_adv = value; }
    }
    /// <summary>
    /// The coordinates at tags 6, 7 and 21 are optional here, whereas x, y and z are required in
    /// CSActivityViewEnter. A 0 coordinate is therefore not sent and reads back as 0 from the
    /// initializer.
    /// </summary>
    private int _x = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int x {
      get { return _x; }
      set { _x = value; }
    }
    private int _y = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int y {
      get { return _y; }
      set { _y = value; }
    }
    private int _z = default(int);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int z {
      get { return _z; }
      set { _z = value; }
    }
    /// <summary>
    /// Optional tag 8, skipped when 0.
    /// </summary>
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Required tag 9 among mostly optional fields. Like title_hide, it is written even when 0.
    /// </summary>
    private int _status;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status {
      get { return _status; }
      set { _status = value; }
    }
    private int _statusData = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"statusData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int statusData {
      get { return _statusData; }
      set { _statusData = value; }
    }
    /// <summary>
    /// guildName at tag 11 and gid at tag 15 start as empty strings and are skipped while empty.
    /// gid is a string, not a number.
    /// </summary>
    private string _guildName = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildName {
      get { return _guildName; }
      set { _guildName = value; }
    }
    private string _gid = "";
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gid {
      get { return _gid; }
      set { _gid = value; }
    }
    /// <summary>
    /// Optional tag 14, skipped when 0.
    /// </summary>
    private int _avatar_pos = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"avatar_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avatar_pos {
      get { return _avatar_pos; }
      set { _avatar_pos = value; }
    }
    /// <summary>
    /// The values at tags 16 to 19 are optional ints and a string kept apart from pet_info. Nothing
    /// in this class keeps them in step with the Pet entries.
    /// </summary>
    private int _pet_id = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_id {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    private string _pet_name = "";
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"pet_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string pet_name {
      get { return _pet_name; }
      set { _pet_name = value; }
    }
    private int _pet_level = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"pet_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_level {
      get { return _pet_level; }
      set { _pet_level = value; }
    }
    private int _pet_starlevel = default(int);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"pet_starlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_starlevel {
      get { return _pet_starlevel; }
      set { _pet_starlevel = value; }
    }
    /// <summary>
    /// Optional bool at tag 20, skipped when false.
    /// </summary>
    private bool _wing_hide = default(bool);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"wing_hide", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool wing_hide {
      get { return _wing_hide; }
      set { _wing_hide = value; }
    }
    /// <summary>
    /// title at tag 25 and fuwen_suit at tag 22 are skipped when 0.
    /// </summary>
    private int _title = default(int);
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int title {
      get { return _title; }
      set { _title = value; }
    }
    private int _fuwen_suit = default(int);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"fuwen_suit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fuwen_suit {
      get { return _fuwen_suit; }
      set { _fuwen_suit = value; }
    }
    /// <summary>
    /// Required tag 23. It is an int, not a bool, so it is written even when 0 and can carry any
    /// int value.
    /// </summary>
    private int _title_hide;
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"title_hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int title_hide {
      get { return _title_hide; }
      set { _title_hide = value; }
    }
    /// <summary>
    /// Repeated tag 24 with no setter. Decoded ids are appended, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _buffs = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(24, Name=@"buffs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> buffs {
      get { return _buffs; }
    }

    /// <summary>
    /// The optional ints at tags 26, 27 and 28 are skipped when 0.
    /// </summary>
    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country {
      get { return _country; }
      set { _country = value; }
    }
    private int _country_job = default(int);
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"country_job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country_job {
      get { return _country_job; }
      set { _country_job = value; }
    }
    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight {
      get { return _fight; }
      set { _fight = value; }
    }
    /// <summary>
    /// Repeated tag 30 of nested SkillInfo messages, each written length-prefixed. This list is
    /// independent of the list at tag 31, and both are filled by adding decoded entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SkillInfo> _mainweaponSkills = new global::System.Collections.Generic.List<SkillInfo>();
    [global::ProtoBuf.ProtoMember(30, Name=@"mainweaponSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SkillInfo> mainweaponSkills {
      get { return _mainweaponSkills; }
    }

    /// <summary>
    /// Repeated tag 31, encoded like mainweaponSkills.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SkillInfo> _secondaryweaponSkills = new global::System.Collections.Generic.List<SkillInfo>();
    [global::ProtoBuf.ProtoMember(31, Name=@"secondaryweaponSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SkillInfo> secondaryweaponSkills {
      get { return _secondaryweaponSkills; }
    }

    /// <summary>
    /// Optional tag 32, skipped when 0.
    /// </summary>
    private int _country_peerage = default(int);
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"country_peerage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country_peerage {
      get { return _country_peerage; }
      set { _country_peerage = value; }
    }
    /// <summary>
    /// The optional ints at tags 33 to 36 are each skipped when 0.
    /// </summary>
    private int _wing_use = default(int);
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"wing_use", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_use {
      get { return _wing_use; }
      set { _wing_use = value; }
    }
    private int _eat_pantao_status = default(int);
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"eat_pantao_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int eat_pantao_status {
      get { return _eat_pantao_status; }
      set { _eat_pantao_status = value; }
    }
    private int _collection_status = default(int);
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"collection_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int collection_status {
      get { return _collection_status; }
      set { _collection_status = value; }
    }
    private int _mount_id = default(int);
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"mount_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mount_id {
      get { return _mount_id; }
      set { _mount_id = value; }
    }
    /// <summary>
    /// Optional nested message at tag 37 with a null default. protobuf-net writes nothing for null,
    /// so a reader gets null when the sender left it unset. A non-null but empty PetTeamInfo is
    /// still written as tag 37 with length 0 and reads back as an empty instance, so "no team" and
    /// "empty team" can be told apart.
    /// </summary>
    private PetTeamInfo _pet_info = default(PetTeamInfo);
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"pet_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PetTeamInfo))]
    public PetTeamInfo pet_info {
      get { return _pet_info; }
      set { _pet_info = value; }
    }
    /// <summary>
    /// Optional tag 38, the highest tag in this class, skipped when 0.
    /// </summary>
    private int _tid = default(int);
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tid {
      get { return _tid; }
      set { _tid = value; }
    }
    /// <summary>
    /// Unknown-tag store, so fields this class does not declare survive a read and re-write of the
    /// message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore 1591, 0612, 3021
#endregion
