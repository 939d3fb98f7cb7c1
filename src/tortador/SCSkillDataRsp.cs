/*
 * Pairs an optional point_buycount int at tag 1 with a repeated list of SkillInfo messages at tag
 * 2; SCSkillBuyPointRsp carries the same count field on its own.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSkillDataRsp")]
  public partial class SCSkillDataRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Zero is not written, so an absent tag 1 decodes to 0.
    /// </summary>
    private int _point_buycount = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"point_buycount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int point_buycount
    {
      get { return _point_buycount; }
      set { _point_buycount = value; }
    }

    /// <summary>
    /// Has no setter: decoded SkillInfo entries are appended in the order they arrive, and each is
    /// written as its own length-prefixed tag 2 record.
    /// </summary>
    private global::System.Collections.Generic.List<SkillInfo> _skill_data_Rsp = new global::System.Collections.Generic.List<SkillInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"skill_data_Rsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SkillInfo> skill_data_Rsp
    {
      get { return _skill_data_Rsp; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
