/*
 * Serializes one integer, inspire, as field 1 of SCGWarSiegeInspirePush, plus an extension store
 * for fields this class does not declare.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarSiegeInspirePush")]
  public partial class SCGWarSiegeInspirePush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An inspire of 0 matches the default and is not sent; 3 is sent as the two bytes 0x08 0x03.
    /// </summary>
    private int _inspire = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inspire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int inspire
    {
      get { return _inspire; }
      set { _inspire = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
