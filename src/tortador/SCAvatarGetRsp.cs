/*
 * Returns the avatar state. It holds two lists of avatarGetTime, timeout and timeown, two int
 * lists, own and unactive, the current avatar, a pos_lev, and a group of wing fields with exp,
 * adv, hide, lev and use, under protobuf-net field numbers 1 to 11. Each list has no setter and is
 * filled in place during deserialization. Each scalar equal to its default (0 or false) is not
 * written, and a reader then sees that default. Nothing here keeps the lists or the wing fields
 * consistent with each other.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCAvatarGetRsp")]
  public partial class SCAvatarGetRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// timeout and timeown share the avatarGetTime element type but are separate fields, 1 and 5.
    /// Each one appends its own nested messages on read.
    /// </summary>
    private global::System.Collections.Generic.List<avatarGetTime> _timeout = new global::System.Collections.Generic.List<avatarGetTime>();
    [global::ProtoBuf.ProtoMember(1, Name=@"timeout", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<avatarGetTime> timeout
    {
      get { return _timeout; }
    }

    /// <summary>
    /// An avatar of 0 is both the default and the value read when the field is absent, so 0 cannot
    /// serve as a distinct avatar id on the wire.
    /// </summary>
    private int _avatar = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }

    /// <summary>
    /// The ints are written unpacked, one tag per id. own and unactive are independent lists, so
    /// the same id may appear in both.
    /// </summary>
    private global::System.Collections.Generic.List<int> _own = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"own", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> own
    {
      get { return _own; }
    }

    /// <summary>
    /// Deserializing into a used instance appends to any ids already here, so callers that reuse an
    /// instance must clear the list first.
    /// </summary>
    private global::System.Collections.Generic.List<int> _unactive = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"unactive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> unactive
    {
      get { return _unactive; }
    }

    /// <summary>
    /// This is field 5, decoded into the same avatarGetTime type as timeout but kept apart from it.
    /// </summary>
    private global::System.Collections.Generic.List<avatarGetTime> _timeown = new global::System.Collections.Generic.List<avatarGetTime>();
    [global::ProtoBuf.ProtoMember(5, Name=@"timeown", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<avatarGetTime> timeown
    {
      get { return _timeown; }
    }

    private int _pos_lev = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pos_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pos_lev
    {
      get { return _pos_lev; }
      set { _pos_lev = value; }
    }

    private int _wing_exp = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"wing_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_exp
    {
      get { return _wing_exp; }
      set { _wing_exp = value; }
    }

    private int _wing_adv = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"wing_adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_adv
    {
      get { return _wing_adv; }
      set { _wing_adv = value; }
    }

    /// <summary>
    /// wing_hide is a varint holding 0 or 1. false is the default and is not written, so only true
    /// shows up on the wire.
    /// </summary>
    private bool _wing_hide = default(bool);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"wing_hide", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool wing_hide
    {
      get { return _wing_hide; }
      set { _wing_hide = value; }
    }

    private int _wing_lev = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"wing_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_lev
    {
      get { return _wing_lev; }
      set { _wing_lev = value; }
    }

    /// <summary>
    /// wing_use, like wing_exp, wing_adv and wing_lev, is a varint int that is not written at 0.
    /// </summary>
    private int _wing_use = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"wing_use", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_use
    {
      get { return _wing_use; }
      set { _wing_use = value; }
    }

    /// <summary>
    /// Fields with numbers unknown to this type are kept here and survive a re-write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
