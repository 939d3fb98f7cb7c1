/*
 * Protobuf-net message that holds a team_id varint under tag 1 and a list of integer members under
 * tag 2. Fields with tags not declared here are kept in the extension store, so they survive a
 * read-and-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardTeam_one")]
  public partial class CardTeam_one : global::ProtoBuf.IExtensible
  {
    private int _team_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int team_id
    {
      get { return _team_id; }
      set { _team_id = value; }
    }

    /// <summary>
    /// The list has no setter and is created with the object, so it is never null. Protobuf-net
    /// appends each decoded element to it. Without IsPacked, each element is written under its own
    /// tag 2.
    /// </summary>
    private global::System.Collections.Generic.List<int> _members = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> members
    {
      get { return _members; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
