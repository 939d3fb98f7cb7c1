/*
 * Message describing dice state with seven scalar integers in fields 1 to 7 and three repeated
 * integer lists in fields 8 to 10. protobuf-net matches each incoming field by its tag, so the
 * order of the properties does not constrain the wire order. Scalars equal to 0 are omitted; the
 * lists are get-only, start empty and are written as one tagged varint per element.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildDiceDataRsp")]
  public partial class SCGuildDiceDataRsp : global::ProtoBuf.IExtensible
  {
    private int _level = default(int);
    /// <summary>
    /// Negative values are legal for these int fields but take ten bytes each, because
    /// TwosComplement uses no zigzag step.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private int _fate = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fate
    {
      get { return _fate; }
      set { _fate = value; }
    }

    private int _currGrid = default(int);
    /// <summary>
    /// Nothing here checks currGrid against the length of diceGridInfos or against any other bound.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"currGrid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currGrid
    {
      get { return _currGrid; }
      set { _currGrid = value; }
    }

    private int _layer = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int layer
    {
      get { return _layer; }
      set { _layer = value; }
    }

    private int _gift_times = default(int);
    /// <summary>
    /// Nothing here ties gift_times, surplus_times and times together; any total or limit among
    /// them is up to the code that reads them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gift_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gift_times
    {
      get { return _gift_times; }
      set { _gift_times = value; }
    }

    private int _surplus_times = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"surplus_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int surplus_times
    {
      get { return _surplus_times; }
      set { _surplus_times = value; }
    }

    private int _times = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }

    private global::System.Collections.Generic.List<int> _rewardStatus = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// This list is repeated without IsPacked: [1, 0, 2] is written as three separate field-8
    /// varints, and the decoder appends them back in that order, zero included.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name=@"rewardStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> rewardStatus
    {
      get { return _rewardStatus; }
    }

    private global::System.Collections.Generic.List<int> _diceGridRewardStatus = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Uses the same encoding as rewardStatus under tag 9; the two lists are stored independently
    /// and need not have the same length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, Name=@"diceGridRewardStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> diceGridRewardStatus
    {
      get { return _diceGridRewardStatus; }
    }

    private global::System.Collections.Generic.List<int> _diceGridInfos = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Get-only like the other lists, so it is filled or cleared through the existing instance; an
    /// empty list adds no bytes at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name=@"diceGridInfos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> diceGridInfos
    {
      get { return _diceGridInfos; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
