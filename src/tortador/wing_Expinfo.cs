/*
 * Carries two ints, exp and baoji, as fields 1 and 2 of the wing_Expinfo protobuf message; both
 * default to 0, and a 0 is not written, so a missing field reads back as 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// Experience a wing strengthen gave and its critical multiple.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"wing_Expinfo")]
  public partial class wing_Expinfo : global::ProtoBuf.IExtensible
  {
    public wing_Expinfo() {}

    private int _exp = default(int);
    /// <summary>
    /// TwosComplement is a plain varint: small positive numbers take one or two bytes, but any
    /// negative value takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    private int _baoji = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"baoji", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int baoji
    {
      get { return _baoji; }
      set { _baoji = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
