/*
 * Protobuf-net message with three optional ints, rid, status and statusData, at fields 1 to 3.
 * Each is varint-encoded with a DefaultValue of 0. Setters store values as given with no range
 * checks.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCActivityViewStatus")]
  public partial class SCActivityViewStatus : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// rid is an int here. A negative value costs ten bytes as a varint because int32 negatives are
    /// sign-extended to 64 bits.
    /// </summary>
    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }

    /// <summary>
    /// statusData is independent of status in this class; nothing here checks one against the
    /// other.
    /// </summary>
    private int _statusData = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"statusData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int statusData
    {
      get { return _statusData; }
      set { _statusData = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
