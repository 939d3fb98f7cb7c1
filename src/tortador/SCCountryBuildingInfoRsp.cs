/*
 * Protobuf-net message pairing an int total under tag 1 with a repeated list of
 * countryBuildingInfo entries under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCountryBuildingInfoRsp")]
  public partial class SCCountryBuildingInfoRsp : global::ProtoBuf.IExtensible
  {
    private int _all_prosperity = default(int);
    /// <summary>
    /// TwosComplement writes the int as a plain varint, so 5 costs one byte while any negative
    /// number costs ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"all_prosperity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int all_prosperity
    {
      get { return _all_prosperity; }
      set { _all_prosperity = value; }
    }

    private global::System.Collections.Generic.List<countryBuildingInfo> _infos = new global::System.Collections.Generic.List<countryBuildingInfo>();
    /// <summary>
    /// The list has no setter: decoding adds each incoming entry to the instance created here, and
    /// callers fill it in place. An empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<countryBuildingInfo> infos
    {
      get { return _infos; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
