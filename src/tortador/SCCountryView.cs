/*
 * Protobuf-net message with the ints power (tag 1) and tresury (tag 2) and a nested
 * CountryViewKing under tag 3. power and tresury also appear in SCCountryInfo, but there they use
 * tags 5 and 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCountryView")]
  public partial class SCCountryView : global::ProtoBuf.IExtensible
  {
    private int _power = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }

    private int _tresury = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tresury", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tresury
    {
      get { return _tresury; }
      set { _tresury = value; }
    }

    private CountryViewKing _king = null;
    /// <summary>
    /// A null king is not written, and an absent tag 3 leaves the field null, so callers must check
    /// it before dereferencing. A present king is encoded as a length-prefixed sub-message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"king", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CountryViewKing king
    {
      get { return _king; }
      set { _king = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
