/*
 * Serializes a repeated list of FriendInfo messages, friends, as field 1 of SCFriendsOnlines, plus
 * an extension store for undeclared fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFriendsOnlines")]
  public partial class SCFriendsOnlines : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Get-only and created empty, so it is never null; each element is read into a new FriendInfo
    /// and appended, and an empty list sends nothing.
    /// </summary>
    private global::System.Collections.Generic.List<FriendInfo> _friends = new global::System.Collections.Generic.List<FriendInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"friends", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendInfo> friends
    {
      get { return _friends; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
