/*
 * Message wrapping a single TreasurePossition object in field 1, which protobuf-net reads and
 * writes as a nested message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetTreasureMapInfoRsp")]
  public partial class SCGetTreasureMapInfoRsp : global::ProtoBuf.IExtensible
  {
    private TreasurePossition _info = null;
    /// <summary>
    /// Defaults to null and stays null when the sender omits field 1, so code reading info must
    /// handle a missing value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TreasurePossition info
    {
      get { return _info; }
      set { _info = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
