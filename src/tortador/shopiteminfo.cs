/*
 * A protocol buffer message for one shop entry: four ints and one bool at tags 1 to 5, each with a
 * DefaultValue equal to its initial value. Values equal to those defaults are left off the wire,
 * so a fresh, unchanged entry serializes with no fields at all.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// One item of a shop.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"shopiteminfo")]
  public partial class shopiteminfo : global::ProtoBuf.IExtensible
  {
    public shopiteminfo() {}

    private int _itemid = default(int);
    /// <summary>
    /// itemid 0 equals the default and is omitted, so a zero id cannot be told apart from a missing
    /// one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }

    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }

    private bool _isbuyed = default(bool);
    /// <summary>
    /// A bool is written as varint 0 or 1. Since false is the default, only true is written, taking
    /// two bytes: key 24 and value 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isbuyed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isbuyed
    {
      get { return _isbuyed; }
      set { _isbuyed = value; }
    }

    private int _cost_index = default(int);
    /// <summary>
    /// cost_index is stored as a raw int. Nothing in this class bounds it or ties it to any list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cost_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cost_index
    {
      get { return _cost_index; }
      set { _cost_index = value; }
    }

    private int _new_dis = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"new_dis", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int new_dis
    {
      get { return _new_dis; }
      set { _new_dis = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
