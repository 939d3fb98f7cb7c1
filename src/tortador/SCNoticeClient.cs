/*
 * Defines a protobuf-net message that wraps a single optional NoticeClient under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCNoticeClient")]
  public partial class SCNoticeClient : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null unless tag 1 is present; a null value is not written, so a handler must test for null
    /// before reading it.
    /// </summary>
    private NoticeClient _info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public NoticeClient info
    {
      get { return _info; }
      set { _info = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
