/*
 * Records a mount the player owns: its id and three time integers (timeown, timeout and
 * active_timeown), serialized by protobuf-net under field numbers 1 to 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// A mount the player owns and its time limits.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Mount")]
  public partial class Mount : global::ProtoBuf.IExtensible
  {
    public Mount() {}

    private int _mount_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mount_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mount_id
    {
      get { return _mount_id; }
      set { _mount_id = value; }
    }

    /// <summary>
    /// The time fields are 32-bit ints. A value of 0 matches the default and is not written, so an
    /// unset time and an explicit 0 read back alike.
    /// </summary>
    private int _timeown = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"timeown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timeown
    {
      get { return _timeown; }
      set { _timeown = value; }
    }

    private int _timeout = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"timeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timeout
    {
      get { return _timeout; }
      set { _timeout = value; }
    }

    /// <summary>
    /// active_timeown is a separate field 4, and setting timeown does not change it.
    /// </summary>
    private int _active_timeown = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"active_timeown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int active_timeown
    {
      get { return _active_timeown; }
      set { _active_timeown = value; }
    }

    /// <summary>
    /// Extension store for fields with unknown numbers, created only when GetExtensionObject is
    /// asked to create it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
