/*
 * Defines a protobuf-net message with a repeated int love_mounts_id under tag 1, an int mount_id
 * under tag 2 and a repeated Mount list under tag 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCMountGetPUsh")]
  public partial class SCMountGetPUsh : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No IsPacked is set, so when written, each int gets its own tag and varint; the list is never
    /// null because it starts empty.
    /// </summary>
    private global::System.Collections.Generic.List<int> _love_mounts_id = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"love_mounts_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> love_mounts_id
    {
      get { return _love_mounts_id; }
    }

    /// <summary>
    /// Omitted from the wire when 0, which is also the value read back when tag 2 is absent.
    /// </summary>
    private int _mount_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mount_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mount_id
    {
      get { return _mount_id; }
      set { _mount_id = value; }
    }

    /// <summary>
    /// Built empty with the object and filled in place on read; a message without tag 3 leaves zero
    /// mounts.
    /// </summary>
    private global::System.Collections.Generic.List<Mount> _mounts = new global::System.Collections.Generic.List<Mount>();
    [global::ProtoBuf.ProtoMember(3, Name=@"mounts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Mount> mounts
    {
      get { return _mounts; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
