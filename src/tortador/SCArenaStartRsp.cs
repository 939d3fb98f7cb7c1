/*
 * Returns the data for starting an arena fight as one optional DetailInfo under protobuf-net field
 * 1. The field stays null when the sender omits it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArenaStartRsp")]
  public partial class SCArenaStartRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The field is null by default, and protobuf-net writes nothing when it is null, so an empty
    /// start response encodes to zero bytes.
    /// </summary>
    private DetailInfo _detailInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"detailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DetailInfo detailInfo
    {
      get { return _detailInfo; }
      set { _detailInfo = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
