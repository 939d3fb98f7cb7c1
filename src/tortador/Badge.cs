/*
 * Declares a protobuf-net message of two optional ints, typeID and status, tagged 1 and 2 and each
 * marked DefaultValue(0).
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// State of one chapter star reward.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Badge")]
  public partial class Badge : global::ProtoBuf.IExtensible
  {
    public Badge() {}

    private int _typeID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int typeID
    {
      get { return _typeID; }
      set { _typeID = value; }
    }

    /// <summary>
    /// The values of status are not defined here. Because 0 is the declared default it is never
    /// written, so a status of 0 and a missing status read back the same.
    /// </summary>
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
