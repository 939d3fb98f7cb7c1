/*
 * Combines two nested messages, an Opponent and a DetailInfo, into one protobuf-net message; both
 * start null and each is written only when set.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SnatchPlayerDetail")]
  public partial class SnatchPlayerDetail : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Encoded as a length-delimited submessage under tag 0x0A; after reading it can still be null,
    /// since the sender may omit it.
    /// </summary>
    private Opponent _basicInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"basicInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Opponent basicInfo
    {
      get { return _basicInfo; }
      set { _basicInfo = value; }
    }

    /// <summary>
    /// Tag 0x12 (field 2, wire type 2).
    /// </summary>
    private DetailInfo _detailInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"detailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
