/*
 * Protobuf message recording an avatar id and an int time, as varint fields 1 and 2. Each is
 * omitted when 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// When an avatar was obtained.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"avatarGetTime")]
  public partial class avatarGetTime : global::ProtoBuf.IExtensible
  {
    public avatarGetTime() {}

    /// <summary>
    /// id and time are independent. Nothing here validates either value.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// A 32-bit signed int. Any larger value must be narrowed before it is stored here.
    /// </summary>
    private int _time = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }

    /// <summary>
    /// Store for unrecognized fields, kept across a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
