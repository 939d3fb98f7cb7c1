/*
 * Carries one optional integer, exp, on tag 1; when exp is 0 the message writes no bytes apart
 * from any preserved unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCRoleMonsExp")]
  public partial class SCRoleMonsExp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An exp of 100 encodes as 0x08 0x64, while a negative exp needs ten bytes.
    /// </summary>
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
