/*
 * Returns the result of strengthening an avatar. It carries the avatar type, its position level,
 * three wing ints (exp, adv and lev) and an optional nested AvatarExpList, under protobuf-net
 * field numbers 1 to 6. Scalars equal to 0 are not written, and a reader then sees 0. The nested
 * list object stays null when the sender omits it. The wing field names match those in
 * SCAvatarGetRsp, but their numbers differ, 3 to 5 here against 7, 8 and 10 there.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCAvatarStrengthRsp")]
  public partial class SCAvatarStrengthRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// avatar_type reads as 0 when absent, so 0 is indistinguishable from a missing type.
    /// </summary>
    private int _avatar_type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avatar_type
    {
      get { return _avatar_type; }
      set { _avatar_type = value; }
    }

    private int _avatar_pos_lev = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"avatar_pos_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avatar_pos_lev
    {
      get { return _avatar_pos_lev; }
      set { _avatar_pos_lev = value; }
    }

    private int _wing_exp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wing_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_exp
    {
      get { return _wing_exp; }
      set { _wing_exp = value; }
    }

    private int _wing_adv = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"wing_adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_adv
    {
      get { return _wing_adv; }
      set { _wing_adv = value; }
    }

    private int _wing_lev = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"wing_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_lev
    {
      get { return _wing_lev; }
      set { _wing_lev = value; }
    }

    /// <summary>
    /// explst is a single nested message, not a repeated field. It is null by default and is
    /// skipped on write while null, so consumers must check for null.
    /// </summary>
    private AvatarExpList _explst = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"explst", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public AvatarExpList explst
    {
      get { return _explst; }
      set { _explst = value; }
    }

    /// <summary>
    /// Unknown fields are held here and re-emitted when the instance is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
