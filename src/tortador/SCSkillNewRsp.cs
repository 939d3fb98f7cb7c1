/*
 * Wraps a repeated SkillInfo list at tag 1 for protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSkillNewRsp")]
  public partial class SCSkillNewRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Never null, since it is initialized here and has no setter; an empty list produces no bytes,
    /// so the encoded message can be zero length.
    /// </summary>
    private global::System.Collections.Generic.List<SkillInfo> _new_skill_Rsp = new global::System.Collections.Generic.List<SkillInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"new_skill_Rsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SkillInfo> new_skill_Rsp
    {
      get { return _new_skill_Rsp; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
