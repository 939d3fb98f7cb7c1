/*
 * Protobuf-net contract with nine fields: a repeated starReward list, integers status and mapID,
 * four separate repeated CSItem lists (mapDropItem, dropItems, additionalItems, hideMonsterItem),
 * and integers rewardTimes and exp. The four item lists share one element type but travel on
 * distinct tags 4 to 7, so which list an item lands in depends only on its tag. Integers equal to
 * 0 are not written, and any list with no entries reads back empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPworldFinishRsp")]
  public partial class SCPworldFinishRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each starReward element becomes its own length-delimited record with key 0x0A, and repeated
    /// elements are appended in arrival order.
    /// </summary>
    private global::System.Collections.Generic.List<starReward> _starCond = new global::System.Collections.Generic.List<starReward>();
    [global::ProtoBuf.ProtoMember(1, Name=@"starCond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<starReward> starCond
    {
      get { return _starCond; }
    }

    /// <summary>
    /// A status of 0 and a missing status both read as 0, since the default value suppresses
    /// writing zero.
    /// </summary>
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }

    private int _mapID = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }

    /// <summary>
    /// SCPworldStartRsp also has a mapDropItem list on tag 4, but the two contracts are separate
    /// types and are encoded and decoded independently.
    /// </summary>
    private global::System.Collections.Generic.List<CSItem> _mapDropItem = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"mapDropItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> mapDropItem
    {
      get { return _mapDropItem; }
    }

    private global::System.Collections.Generic.List<CSItem> _dropItems = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(5, Name=@"dropItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> dropItems
    {
      get { return _dropItems; }
    }

    private global::System.Collections.Generic.List<CSItem> _additionalItems = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(6, Name=@"additionalItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> additionalItems
    {
      get { return _additionalItems; }
    }

    private global::System.Collections.Generic.List<CSItem> _hideMonsterItem = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(7, Name=@"hideMonsterItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> hideMonsterItem
    {
      get { return _hideMonsterItem; }
    }

    /// <summary>
    /// Written as key 0x40 followed by the varint, so a rewardTimes of 2 costs two bytes and 0
    /// costs none.
    /// </summary>
    private int _rewardTimes = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rewardTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rewardTimes
    {
      get { return _rewardTimes; }
      set { _rewardTimes = value; }
    }

    /// <summary>
    /// Uses the same varint pattern on tag 9 (key 0x48); a negative exp would take ten bytes under
    /// TwosComplement.
    /// </summary>
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
