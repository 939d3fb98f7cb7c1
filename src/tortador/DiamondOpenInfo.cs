/*
 * Protobuf-net message that pairs an int id (tag 1) with an open flag (tag 2). Unknown tags are
 * kept in an extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DiamondOpenInfo")]
  public partial class DiamondOpenInfo : global::ProtoBuf.IExtensible
  {
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// open has DefaultValue false, so a false flag is not written and an absent tag reads back as
    /// false. A reader cannot tell an explicit false from a flag that was never sent.
    /// </summary>
    private bool _open = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"open", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool open
    {
      get { return _open; }
      set { _open = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
