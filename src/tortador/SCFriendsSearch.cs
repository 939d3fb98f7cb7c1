/*
 * Holds a repeated FriendInfo list, result, as field 1 of SCFriendsSearch, with unrecognised
 * fields held in the extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFriendsSearch")]
  public partial class SCFriendsSearch : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Reading zero field-1 records leaves this list empty rather than null; reading into a reused
    /// instance appends after any items already present.
    /// </summary>
    private global::System.Collections.Generic.List<FriendInfo> _result = new global::System.Collections.Generic.List<FriendInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendInfo> result
    {
      get { return _result; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
