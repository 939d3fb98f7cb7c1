/*
 * Groups three repeated FriendInfo lists (friends, invitors, blacklist), a repeated integer list,
 * assisted, and an optional integer, mystics, under tags 1 to 5 of SCFriendsInfo. The lists are
 * created empty with the object and exposed without setters, so deserializing appends into them
 * and they are never null. An empty list and a mystics of 0 both put nothing on the wire.
 * Unrecognised tags are kept in the extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFriendsInfo")]
  public partial class SCFriendsInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each FriendInfo becomes its own length-prefixed field-1 record; reading into an object that
    /// already holds items adds to them rather than replacing them.
    /// </summary>
    private global::System.Collections.Generic.List<FriendInfo> _friends = new global::System.Collections.Generic.List<FriendInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"friends", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendInfo> friends
    {
      get { return _friends; }
    }

    private global::System.Collections.Generic.List<FriendInfo> _invitors = new global::System.Collections.Generic.List<FriendInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"invitors", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendInfo> invitors
    {
      get { return _invitors; }
    }

    /// <summary>
    /// Unpacked, so three values produce three separate tag-and-varint pairs.
    /// </summary>
    private global::System.Collections.Generic.List<int> _assisted = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"assisted", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> assisted
    {
      get { return _assisted; }
    }

    private global::System.Collections.Generic.List<FriendInfo> _blacklist = new global::System.Collections.Generic.List<FriendInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"blacklist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FriendInfo> blacklist
    {
      get { return _blacklist; }
    }

    private int _mystics = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mystics", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mystics
    {
      get { return _mystics; }
      set { _mystics = value; }
    }

    /// <summary>
    /// Stays null until protobuf-net asks for it with createIfMissing true, which happens when a
    /// read meets a tag this class does not map.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
