/*
 * Sends a battle countdown as one int time under protobuf-net field 1. A time of 0 is the default
 * and is not written.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleCountDown")]
  public partial class SCBattleCountDown : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// time is a varint: 60 takes one byte, 600 takes two, and a negative value takes ten.
    /// </summary>
    private int _time = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
