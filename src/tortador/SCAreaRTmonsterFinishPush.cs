/*
 * Protobuf-net message with three optional ints (type, id and seq), a 64-bit killer and a repeated
 * BagItem list, at fields 1 to 5. The scalars start at 0 and are omitted at that value. The list
 * is allocated once and filled in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCAreaRTmonsterFinishPush")]
  public partial class SCAreaRTmonsterFinishPush : global::ProtoBuf.IExtensible
  {
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// seq is carried as given; this class does no ordering or duplicate checks on it.
    /// </summary>
    private int _seq = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }

    /// <summary>
    /// killer is a long, so the field keeps its 64-bit range. Its tag byte is (4 &lt;&lt; 3) | 0 =
    /// 0x20.
    /// </summary>
    private long _killer = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"killer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long killer
    {
      get { return _killer; }
      set { _killer = value; }
    }

    /// <summary>
    /// BagItem entries use field 5, with tag byte (5 &lt;&lt; 3) | 2 = 0x2A.
    /// </summary>
    private global::System.Collections.Generic.List<BagItem> _items = new global::System.Collections.Generic.List<BagItem>();
    [global::ProtoBuf.ProtoMember(5, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BagItem> items
    {
      get { return _items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
