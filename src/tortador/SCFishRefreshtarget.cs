/*
 * Pairs an optional nested FishTarget message (field 1) with an integer status (field 2) in the
 * SCFishRefreshtarget contract; either may be absent, and unknown fields are preserved through the
 * extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFishRefreshtarget")]
  public partial class SCFishRefreshtarget : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A null target is skipped when serializing; when present it is written as a length-prefixed
    /// nested message, so callers must null-check it after reading.
    /// </summary>
    private FishTarget _target = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FishTarget target
    {
      get { return _target; }
      set { _target = value; }
    }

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
