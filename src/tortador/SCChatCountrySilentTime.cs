/*
 * Carries a rid (64-bit field 1) and a to_time value (32-bit field 2) as a protobuf-net message,
 * with unknown fields kept in the extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChatCountrySilentTime")]
  public partial class SCChatCountrySilentTime : global::ProtoBuf.IExtensible
  {
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private int _to_time = default(int);
    /// <summary>
    /// to_time is a 32-bit int, unlike rid; zero is its default and is not written, so a missing
    /// field 2 reads back as zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"to_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int to_time
    {
      get { return _to_time; }
      set { _to_time = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
