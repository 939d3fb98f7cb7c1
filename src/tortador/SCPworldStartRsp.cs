/*
 * Protobuf-net contract bundling two optional nested messages, friendInfo of type
 * ExpeditionOpponent and mysticInfo of type MysticInfo, with repeated lists of ints, CSItem and
 * HideMonster on tags 3 to 5. Nested messages stay null when absent, while the lists are created
 * empty so callers can iterate over them without null checks.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPworldStartRsp")]
  public partial class SCPworldStartRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A null friendInfo is skipped on write, and a message lacking tag 1 leaves it null.
    /// </summary>
    private ExpeditionOpponent _friendInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friendInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ExpeditionOpponent friendInfo
    {
      get { return _friendInfo; }
      set { _friendInfo = value; }
    }

    private MysticInfo _mysticInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mysticInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MysticInfo mysticInfo
    {
      get { return _mysticInfo; }
      set { _mysticInfo = value; }
    }

    /// <summary>
    /// Not packed: each int goes out as its own tag-3 field with key 0x18, so the list [5, 7]
    /// encodes as 0x18 0x05 0x18 0x07.
    /// </summary>
    private global::System.Collections.Generic.List<int> _random = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"random", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> random
    {
      get { return _random; }
    }

    private global::System.Collections.Generic.List<CSItem> _mapDropItem = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"mapDropItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> mapDropItem
    {
      get { return _mapDropItem; }
    }

    /// <summary>
    /// Its element type is HideMonster, not the CSHideMonster used by SCPworldDataRsp, so items
    /// cannot be moved between the two lists without conversion.
    /// </summary>
    private global::System.Collections.Generic.List<HideMonster> _hideMonsters = new global::System.Collections.Generic.List<HideMonster>();
    [global::ProtoBuf.ProtoMember(5, Name=@"hideMonsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HideMonster> hideMonsters
    {
      get { return _hideMonsters; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
