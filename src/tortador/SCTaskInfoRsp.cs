/*
 * Bundles nine fields into one protobuf-net message: repeated int lists at tags 1, 7 and 9,
 * repeated embedded lists of HoopTaskInfo, TaskStat and TaskStarInfo at tags 2, 6 and 8, and three
 * optional ints at tags 3 to 5. The lists are getter-only and start empty, so decoding appends
 * into them and a missing list field reads as zero entries. The ints are dropped when 0 and read
 * back as 0 when absent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTaskInfoRsp")]
  public partial class SCTaskInfoRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Unpacked repeated ints: each entry is its own tag 1 varint, so a list of 3 ids takes at
    /// least six bytes, one tag byte and one value byte each.
    /// </summary>
    private global::System.Collections.Generic.List<int> _finished = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"finished", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> finished
    {
      get { return _finished; }
    }

    /// <summary>
    /// Each HoopTaskInfo is length-prefixed under tag 2 and appended to this list in the order
    /// received.
    /// </summary>
    private global::System.Collections.Generic.List<HoopTaskInfo> _currhoopTaskInfo = new global::System.Collections.Generic.List<HoopTaskInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"currhoopTaskInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HoopTaskInfo> currhoopTaskInfo
    {
      get { return _currhoopTaskInfo; }
    }

    /// <summary>
    /// Tags 3 to 5 are three independent ints, each omitted when 0 and each costing ten bytes if
    /// negative.
    /// </summary>
    private int _intelligence_qua = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"intelligence_qua", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int intelligence_qua
    {
      get { return _intelligence_qua; }
      set { _intelligence_qua = value; }
    }

    private int _letter_qua = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"letter_qua", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int letter_qua
    {
      get { return _letter_qua; }
      set { _letter_qua = value; }
    }

    private int _steal_book_qua = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"steal_book_qua", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int steal_book_qua
    {
      get { return _steal_book_qua; }
      set { _steal_book_qua = value; }
    }

    /// <summary>
    /// Holds TaskStat entries, the same message type SCTaskChangeRsp lists; nothing here keys them,
    /// so a repeated entry stays repeated.
    /// </summary>
    private global::System.Collections.Generic.List<TaskStat> _accepted = new global::System.Collections.Generic.List<TaskStat>();
    [global::ProtoBuf.ProtoMember(6, Name=@"accepted", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskStat> accepted
    {
      get { return _accepted; }
    }

    /// <summary>
    /// An int list at tag 7, separate from accepted; this class does not relate the two lists, so
    /// any overlap between them is kept as sent.
    /// </summary>
    private global::System.Collections.Generic.List<int> _canAccept = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(7, Name=@"canAccept", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> canAccept
    {
      get { return _canAccept; }
    }

    /// <summary>
    /// Embedded TaskStarInfo messages under tag 8, appended in wire order.
    /// </summary>
    private global::System.Collections.Generic.List<TaskStarInfo> _taskStar = new global::System.Collections.Generic.List<TaskStarInfo>();
    [global::ProtoBuf.ProtoMember(8, Name=@"taskStar", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskStarInfo> taskStar
    {
      get { return _taskStar; }
    }

    /// <summary>
    /// Tag 9 is the last one declared; any tag outside 1 to 9 falls through to the extension store
    /// below.
    /// </summary>
    private global::System.Collections.Generic.List<int> _activeAward = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(9, Name=@"activeAward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> activeAward
    {
      get { return _activeAward; }
    }

    /// <summary>
    /// Created on demand by protobuf-net, so it stays null for messages that carry only tags 1 to
    /// 9.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
