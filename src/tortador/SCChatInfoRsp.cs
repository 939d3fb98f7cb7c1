/*
 * Bundles chat state into one protobuf-net message: counters world_times, country_times and
 * country_silent, world, guild and private ChatMessage histories, a GMMessage list, a repeated
 * country_spoker list and one optional country_commander. The lists are get-only and filled by
 * appending during deserialization, while scalars and the nested commander use zero or null
 * defaults that are left off the wire. Unknown fields go to the extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChatInfoRsp")]
  public partial class SCChatInfoRsp : global::ProtoBuf.IExtensible
  {
    private int _world_times = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"world_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int world_times
    {
      get { return _world_times; }
      set { _world_times = value; }
    }

    /// <summary>
    /// Repeated fields carry no DefaultValue: an empty list is simply not written, and a reader
    /// that sees none leaves the initialised empty list, never null.
    /// </summary>
    private global::System.Collections.Generic.List<ChatMessage> _world_history = new global::System.Collections.Generic.List<ChatMessage>();
    [global::ProtoBuf.ProtoMember(2, Name=@"world_history", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChatMessage> world_history
    {
      get { return _world_history; }
    }

    /// <summary>
    /// Guild entries share the ChatMessage type with the world list but travel under tag 3, so only
    /// the tag tells the two apart.
    /// </summary>
    private global::System.Collections.Generic.List<ChatMessage> _guild_history = new global::System.Collections.Generic.List<ChatMessage>();
    [global::ProtoBuf.ProtoMember(3, Name=@"guild_history", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChatMessage> guild_history
    {
      get { return _guild_history; }
    }

    private global::System.Collections.Generic.List<ChatMessage> _private_history = new global::System.Collections.Generic.List<ChatMessage>();
    [global::ProtoBuf.ProtoMember(4, Name=@"private_history", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChatMessage> private_history
    {
      get { return _private_history; }
    }

    private global::System.Collections.Generic.List<GMMessage> _gm_messages = new global::System.Collections.Generic.List<GMMessage>();
    /// <summary>
    /// Reading into an instance that already holds messages appends the new ones after the old
    /// rather than replacing them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"gm_messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GMMessage> gm_messages
    {
      get { return _gm_messages; }
    }

    private global::System.Collections.Generic.List<ChatSpokerInfo> _country_spoker = new global::System.Collections.Generic.List<ChatSpokerInfo>();
    [global::ProtoBuf.ProtoMember(6, Name=@"country_spoker", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChatSpokerInfo> country_spoker
    {
      get { return _country_spoker; }
    }

    private ChatSpokerInfo _country_commander = null;
    /// <summary>
    /// Unlike country_spoker, the commander is a single optional sub-message; absent on the wire,
    /// it stays null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"country_commander", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChatSpokerInfo country_commander
    {
      get { return _country_commander; }
      set { _country_commander = value; }
    }

    private int _country_times = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"country_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country_times
    {
      get { return _country_times; }
      set { _country_times = value; }
    }

    private int _country_silent = default(int);
    /// <summary>
    /// Zero is the default and is skipped, so a reader cannot tell a zero country_silent from one
    /// the sender never set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"country_silent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country_silent
    {
      get { return _country_silent; }
      set { _country_silent = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
