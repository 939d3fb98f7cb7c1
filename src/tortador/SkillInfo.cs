/*
 * Holds three optional ints, id, adv and lev, numbered 1 to 3 in a protobuf-net message, with
 * unknown fields kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillInfo")]
  public partial class SkillInfo : global::ProtoBuf.IExtensible
  {
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// Field 2, tag 0x10; zero is omitted, so a reader cannot tell an explicit 0 from a missing
    /// adv.
    /// </summary>
    private int _adv = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int adv
    {
      get { return _adv; }
      set { _adv = value; }
    }

    /// <summary>
    /// Field 3, tag 0x18; a lev of 200 takes two varint bytes, 0xC8 0x01.
    /// </summary>
    private int _lev = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lev
    {
      get { return _lev; }
      set { _lev = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
