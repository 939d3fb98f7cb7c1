/*
 * Describes one record of six optional fields, the integers level, rid, avatar, fight and country
 * and the string name, at tags 1 to 6 of SCFriendsInvite. Every field has a zero or empty default
 * and is omitted from the wire while it holds that default, so missing and default values read
 * back the same. Undeclared tags go to the extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFriendsInvite")]
  public partial class SCFriendsInvite : global::ProtoBuf.IExtensible
  {
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// Written as a length-prefixed UTF-8 string; a name equal to the declared default is left off
    /// the wire.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// Here rid is a 32-bit int; with TwosComplement a value such as 300 encodes as the key byte
    /// 0x18 followed by the varint bytes 0xAC 0x02.
    /// </summary>
    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private int _avatar = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }

    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }

    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
