/*
 * Carries one integer, rewardID, as protobuf field 1 of SCFishGetrewardRsp; fields it does not
 * declare are kept in the extension store when read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFishGetrewardRsp")]
  public partial class SCFishGetrewardRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// TwosComplement writes a varint, so a negative rewardID costs ten value bytes; 0 matches the
    /// default and is not written at all.
    /// </summary>
    private int _rewardID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rewardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rewardID
    {
      get { return _rewardID; }
      set { _rewardID = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
