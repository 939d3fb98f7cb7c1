/*
 * Carries one optional int, point_buycount, at tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSkillBuyPointRsp")]
  public partial class SCSkillBuyPointRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Omitted from the output when 0 because that equals the declared default, so a receiver sees
    /// 0 both for an explicit zero and for a missing field.
    /// </summary>
    private int _point_buycount = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"point_buycount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int point_buycount
    {
      get { return _point_buycount; }
      set { _point_buycount = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
