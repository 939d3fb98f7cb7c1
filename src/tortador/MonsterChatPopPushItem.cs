/*
 * Holds three integers, type, m_id and seq, as a protobuf-net message with field numbers 1 to 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterChatPopPushItem")]
  public partial class MonsterChatPopPushItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The class declares no constructor, so protobuf-net uses the implicit parameterless one.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    private int _m_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"m_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int m_id
    {
      get { return _m_id; }
      set { _m_id = value; }
    }

    /// <summary>
    /// seq is a signed 32-bit varint. A value of 1000 goes out as 0xE8 0x07 after the key byte
    /// 0x18.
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
    /// Fields with unknown numbers read from the stream are held here and written back out on the
    /// next serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
