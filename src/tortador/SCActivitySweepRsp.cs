/*
 * Protobuf-net message pairing a varint rewardTimes count with two repeated CSItem lists, items
 * and vipawardItems. The count has a DefaultValue of 0, so protobuf-net leaves it off the wire
 * when it is 0. The lists have no setters and are filled in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCActivitySweepRsp")]
  public partial class SCActivitySweepRsp : global::ProtoBuf.IExtensible
  {
    private int _rewardTimes = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rewardTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rewardTimes
    {
      get { return _rewardTimes; }
      set { _rewardTimes = value; }
    }

    private global::System.Collections.Generic.List<CSItem> _items = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> items
    {
      get { return _items; }
    }

    /// <summary>
    /// vipawardItems at field 3 is kept apart from items at field 2. This class does not combine
    /// them, so a consumer reads both.
    /// </summary>
    private global::System.Collections.Generic.List<CSItem> _vipawardItems = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"vipawardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> vipawardItems
    {
      get { return _vipawardItems; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
