/*
 * A protocol buffer message describing a shop: two ints, a repeated list of shopiteminfo entries
 * at tag 3, and three more int fields. Each of the five int fields declares DefaultValue(0), so
 * zeros are dropped when writing and come back as 0 when absent. The item list belongs to the
 * instance and is only exposed for in-place use.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// A shop: its items and when it refreshes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"shopinfo")]
  public partial class shopinfo : global::ProtoBuf.IExtensible
  {
    public shopinfo() {}

    private int _shopid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shopid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shopid
    {
      get { return _shopid; }
      set { _shopid = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// The list is created with the object and never replaced. Deserialization appends each
    /// incoming item, so reading a second payload into the same instance yields the items of both,
    /// and an empty list writes nothing.
    /// </summary>
    private global::System.Collections.Generic.List<shopiteminfo> _items = new global::System.Collections.Generic.List<shopiteminfo>();
    /// <summary>
    /// Each element is written as its own length-delimited submessage under tag 3, in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<shopiteminfo> items
    {
      get { return _items; }
    }

    private int _next_update_time = default(int);
    /// <summary>
    /// next_update_time and disappeartime are signed 32-bit ints, so their range ends at
    /// 2147483647. They are stored exactly as received.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"next_update_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int next_update_time
    {
      get { return _next_update_time; }
      set { _next_update_time = value; }
    }

    private int _disappeartime = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"disappeartime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int disappeartime
    {
      get { return _disappeartime; }
      set { _disappeartime = value; }
    }

    private int _pay_update_count = default(int);
    /// <summary>
    /// pay_update_count holds tag 6, the highest tag used here, so any new field needs an unused
    /// tag such as 7 for existing data to still decode.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pay_update_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pay_update_count
    {
      get { return _pay_update_count; }
      set { _pay_update_count = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
