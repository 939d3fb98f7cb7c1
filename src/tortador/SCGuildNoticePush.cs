/*
 * Carries a single string, notice, as field 1 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildNoticePush")]
  public partial class SCGuildNoticePush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts as an empty string rather than null. Because the declared default is also empty, an
    /// empty notice is not written, and the receiver ends up with the same empty default.
    /// </summary>
    private string _notice = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string notice
    {
      get { return _notice; }
      set { _notice = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
