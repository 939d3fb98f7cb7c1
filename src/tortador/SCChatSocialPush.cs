/*
 * Carries one social chat entry as a protobuf-net message with the same twelve tags and types as
 * SCChatPrivatePush: a type, role details (rid, icon, name, level, vip, country, country_job),
 * text in msg and a voice clip described by voice, voice_time and voice_length. Because the
 * layouts match tag for tag, bytes written by one of these classes read back as the other.
 * Defaults of zero, empty string and null are omitted on write, and unknown fields are held in the
 * extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChatSocialPush")]
  public partial class SCChatSocialPush : global::ProtoBuf.IExtensible
  {
    private int _type = default(int);
    /// <summary>
    /// type 3 is written as 0x08 0x03; type 0 writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    private int _rid = default(int);
    /// <summary>
    /// rid is kept in an int, so this message holds only 32-bit values for it; a negative rid takes
    /// ten bytes as a TwosComplement varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private int _icon = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    private string _name = "";
    /// <summary>
    /// name, like msg, is length-prefixed UTF-8; an empty string matches the default and is
    /// omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }

    private int _country = default(int);
    /// <summary>
    /// country and country_job are plain varints; a reader missing either leaves it at zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }

    private int _country_job = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"country_job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country_job
    {
      get { return _country_job; }
      set { _country_job = value; }
    }

    private string _msg = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }

    private byte[] _voice = null;
    /// <summary>
    /// The voice array is assigned by reference, so later changes to its elements show up in the
    /// next serialization; null is the default and writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] voice
    {
      get { return _voice; }
      set { _voice = value; }
    }

    private int _voice_time = default(int);
    /// <summary>
    /// voice_time and voice_length are separate varints under keys 0x58 and 0x60.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"voice_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int voice_time
    {
      get { return _voice_time; }
      set { _voice_time = value; }
    }

    private int _voice_length = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"voice_length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int voice_length
    {
      get { return _voice_length; }
      set { _voice_length = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
