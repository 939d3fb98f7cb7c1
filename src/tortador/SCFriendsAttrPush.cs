/*
 * Bundles four optional numbers under field tags 1 to 4: a 64-bit rid and the integers level,
 * fight and country. Each is written only when it differs from 0, so a receiver cannot tell a zero
 * value from an omitted one; unknown tags land in the extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFriendsAttrPush")]
  public partial class SCFriendsAttrPush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Example: rid = 5 is written as the key byte 0x08 (field 1, varint) followed by 0x05, two
    /// bytes in total; rid = 0 writes nothing.
    /// </summary>
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// fight = -1 is sign-extended to 64 bits before varint encoding, so it takes the key byte plus
    /// ten value bytes.
    /// </summary>
    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }

    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
