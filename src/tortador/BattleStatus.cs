/*
 * Defines a protobuf-net message with two integer fields, type on tag 1 and value on tag 2, both
 * written as plain varints. DefaultValue(0) lets the serializer skip a field that is zero, and on
 * decode an absent field stays at its initial zero, so zero and unset read the same.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// One battle status (buff) of a real-time PVP player.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleStatus")]
  public partial class BattleStatus : global::ProtoBuf.IExtensible
  {
    public BattleStatus() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    private int _value = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }

    /// <summary>
    /// Holds fields read from the wire that this contract does not declare, so they are written
    /// back out when the object is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
