/*
 * Carries a 64-bit rid (field 1) and an integer is_online (field 2) for SCFriendsOnlinePush, each
 * omitted from the wire when it is 0; unknown fields are kept in the extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFriendsOnlinePush")]
  public partial class SCFriendsOnlinePush : global::ProtoBuf.IExtensible
  {
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    /// <summary>
    /// Any integer is accepted; since 0 is the default and is not sent, a receiver sees 0 both when
    /// 0 was set and when field 2 was absent.
    /// </summary>
    private int _is_online = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_online", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int is_online
    {
      get { return _is_online; }
      set { _is_online = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
