/*
 * Protobuf-net message with two repeated lists of KingElectVoteItem, infos under tag 1 and
 * role_votes under tag 2, plus an int buy_times under tag 3. The two lists share an element type
 * and are told apart only by their tag numbers.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCountryKingElectVoteInfoRsp")]
  public partial class SCCountryKingElectVoteInfoRsp : global::ProtoBuf.IExtensible
  {
    private global::System.Collections.Generic.List<KingElectVoteItem> _infos = new global::System.Collections.Generic.List<KingElectVoteItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<KingElectVoteItem> infos
    {
      get { return _infos; }
    }

    private global::System.Collections.Generic.List<KingElectVoteItem> _role_votes = new global::System.Collections.Generic.List<KingElectVoteItem>();
    /// <summary>
    /// Swapping tags 1 and 2 would silently route entries into the wrong list, since both decode as
    /// KingElectVoteItem.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"role_votes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<KingElectVoteItem> role_votes
    {
      get { return _role_votes; }
    }

    private int _buy_times = default(int);
    /// <summary>
    /// A buy_times of zero is not written and reads back as zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buy_times
    {
      get { return _buy_times; }
      set { _buy_times = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
