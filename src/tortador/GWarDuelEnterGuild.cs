/*
 * Pairs a guild name on tag 1 with an int score on tag 2 for protobuf-net, both optional.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// A guild that entered the guild war duel.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GWarDuelEnterGuild")]
  public partial class GWarDuelEnterGuild : global::ProtoBuf.IExtensible
  {
    public GWarDuelEnterGuild() {}

    /// <summary>
    /// Initialized to the empty string and marked with DefaultValue(""), so an empty name is left
    /// out when writing and an absent one reads back as empty, not null; only an explicit null
    /// assignment makes it null.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
