/*
 * Carries a single optional CSItem under tag 1, written as a nested length-delimited message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPworldGetrewardRsp")]
  public partial class SCPworldGetrewardRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Stays null when tag 1 is absent, and a null reward is simply not written, so callers must
    /// check it before use.
    /// </summary>
    private CSItem _reward = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CSItem reward
    {
      get { return _reward; }
      set { _reward = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
