/*
 * Wraps one optional nested FriendInfo message, info, as field 1 of the SCFriendsAdd contract,
 * with undeclared fields held in the extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFriendsAdd")]
  public partial class SCFriendsAdd : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null by default and not written while null, so a reader gets null when the sender left field
    /// 1 out.
    /// </summary>
    private FriendInfo _info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FriendInfo info
    {
      get { return _info; }
      set { _info = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
