/*
 * Defines a protobuf-net message with seven tagged fields: a nested FishTarget at tag 1, optional
 * ints at tags 2, 3 and 7, an int list at tag 4, and two CSItem lists at tags 5 and 6. The ints
 * are omitted when zero, and the nested message is omitted when null. The lists are built with the
 * object and filled in place on read. The two CSItem lists share a type but are told apart only by
 * tag.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFishDataRsp")]
  public partial class SCFishDataRsp : global::ProtoBuf.IExtensible
  {
    private FishTarget _target = null;
    /// <summary>
    /// Length-delimited under key 0x0A and written only when set; a payload without it leaves this
    /// null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FishTarget target
    {
      get { return _target; }
      set { _target = value; }
    }

    private int _surplus_times = default(int);
    /// <summary>
    /// Varint under key 0x10; 0 is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"surplus_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int surplus_times
    {
      get { return _surplus_times; }
      set { _surplus_times = value; }
    }

    private int _curr_rod = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curr_rod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curr_rod
    {
      get { return _curr_rod; }
      set { _curr_rod = value; }
    }

    private global::System.Collections.Generic.List<int> _rodIDs = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Int list, not packed, with key 0x20 per element: [4, 9] encodes as 20 04 20 09.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"rodIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> rodIDs
    {
      get { return _rodIDs; }
    }

    private global::System.Collections.Generic.List<CSItem> _rewardItems = new global::System.Collections.Generic.List<CSItem>();
    /// <summary>
    /// Each CSItem goes out under key 0x2A; it is kept apart from items only by this tag number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"rewardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> rewardItems
    {
      get { return _rewardItems; }
    }

    private global::System.Collections.Generic.List<CSItem> _items = new global::System.Collections.Generic.List<CSItem>();
    /// <summary>
    /// Tag 6, with key byte 0x32 per CSItem.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> items
    {
      get { return _items; }
    }

    private int _used_times = default(int);
    /// <summary>
    /// Tag 7 varint with key byte 0x38; 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"used_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int used_times
    {
      get { return _used_times; }
      set { _used_times = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
