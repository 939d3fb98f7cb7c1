/*
 * Protobuf-net message whose only field is a repeated list of RoleRewardInfo under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCountryLastRewardInfoRsp")]
  public partial class SCCountryLastRewardInfoRsp : global::ProtoBuf.IExtensible
  {
    private global::System.Collections.Generic.List<RoleRewardInfo> _last_reward_info = new global::System.Collections.Generic.List<RoleRewardInfo>();
    /// <summary>
    /// Each RoleRewardInfo is written as a separate length-prefixed tag 1 record. A list of three
    /// entries produces three records, and an empty list produces none.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"last_reward_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RoleRewardInfo> last_reward_info
    {
      get { return _last_reward_info; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
