/*
 * Serializes a single integer, fishID, as protobuf field 1 of the SCFishFinishRsp message, and
 * keeps any fields this class does not declare in an extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFishFinishRsp")]
  public partial class SCFishFinishRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Because the default is 0, a fishID of 0 is left off the wire, and a reader sees 0 when field
    /// 1 is absent.
    /// </summary>
    private int _fishID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fishID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fishID
    {
      get { return _fishID; }
      set { _fishID = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
