/*
 * Carries one optional string, newname under tag 1, for protobuf-net to read and write, along with
 * any unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildRenamePushRsp")]
  public partial class SCGuildRenamePushRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An empty newname matches DefaultValue and is not written, so a receiver sees an empty name
    /// and an absent one the same way.
    /// </summary>
    private string _newname = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string newname
    {
      get { return _newname; }
      set { _newname = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
