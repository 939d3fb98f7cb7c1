/*
 * Protobuf-net message wrapping one repeated field of CountryComposeInfo entries under tag 1, plus
 * an extension object for unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCountryComposeInfoRsp")]
  public partial class SCCountryComposeInfoRsp : global::ProtoBuf.IExtensible
  {
    private global::System.Collections.Generic.List<CountryComposeInfo> _infos = new global::System.Collections.Generic.List<CountryComposeInfo>();
    /// <summary>
    /// The list is read-only, so merging into an existing instance adds to its entries rather than
    /// replacing them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CountryComposeInfo> infos
    {
      get { return _infos; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
