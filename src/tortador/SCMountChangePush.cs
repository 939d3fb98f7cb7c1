/*
 * Defines a protobuf-net message with a long rid under tag 1 and an int mount_id under tag 2, both
 * optional varints.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCMountChangePush")]
  public partial class SCMountChangePush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A value of 0 equals the declared default, so it is not written and reads back as 0 when
    /// absent; a reader cannot tell an explicit zero from a missing field.
    /// </summary>
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private int _mount_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mount_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mount_id
    {
      get { return _mount_id; }
      set { _mount_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
