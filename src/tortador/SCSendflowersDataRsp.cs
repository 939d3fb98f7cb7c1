/*
 * Protobuf-net contract with eight fields: a repeated FlowerRecvInfo list recv_flowers, integers
 * used_times, curcharm_value, cur_rank and flowerid99_times, booleans newComming and
 * receive_new99, and a repeated int list curday_sendlist. Integers and booleans are written only
 * when they differ from 0 or false, and both lists start empty so they are never null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSendflowersDataRsp")]
  public partial class SCSendflowersDataRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each FlowerRecvInfo is a separate length-delimited record with key 0x0A, kept in arrival
    /// order.
    /// </summary>
    private global::System.Collections.Generic.List<FlowerRecvInfo> _recv_flowers = new global::System.Collections.Generic.List<FlowerRecvInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"recv_flowers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FlowerRecvInfo> recv_flowers
    {
      get { return _recv_flowers; }
    }

    private int _used_times = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"used_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int used_times
    {
      get { return _used_times; }
      set { _used_times = value; }
    }

    /// <summary>
    /// Booleans travel as varints 0 or 1; false is the default and is not written, so only a true
    /// value (key 0x18 then 0x01) appears on the wire.
    /// </summary>
    private bool _newComming = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"newComming", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool newComming
    {
      get { return _newComming; }
      set { _newComming = value; }
    }

    /// <summary>
    /// A negative curcharm_value would take ten bytes under TwosComplement, while small positive
    /// values take one or two.
    /// </summary>
    private int _curcharm_value = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curcharm_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curcharm_value
    {
      get { return _curcharm_value; }
      set { _curcharm_value = value; }
    }

    private int _cur_rank = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cur_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cur_rank
    {
      get { return _cur_rank; }
      set { _cur_rank = value; }
    }

    /// <summary>
    /// Unpacked repeated ints: [3, 4] encodes as 0x30 0x03 0x30 0x04, and deserializing into a
    /// filled instance appends to the list rather than replacing it.
    /// </summary>
    private global::System.Collections.Generic.List<int> _curday_sendlist = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(6, Name=@"curday_sendlist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> curday_sendlist
    {
      get { return _curday_sendlist; }
    }

    /// <summary>
    /// The key byte for tag 7 is 0x38, and a count of 0 is dropped.
    /// </summary>
    private int _flowerid99_times = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"flowerid99_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int flowerid99_times
    {
      get { return _flowerid99_times; }
      set { _flowerid99_times = value; }
    }

    /// <summary>
    /// Follows the same rule as newComming: false is never sent, and true is written as 0x40 0x01.
    /// </summary>
    private bool _receive_new99 = default(bool);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"receive_new99", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool receive_new99
    {
      get { return _receive_new99; }
      set { _receive_new99 = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
