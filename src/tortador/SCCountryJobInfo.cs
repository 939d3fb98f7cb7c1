/*
 * Protobuf-net message carrying a repeated list of CountryJobInfo under tag 1, the same element
 * type that SCCountryInfo keeps in job_data.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCountryJobInfo")]
  public partial class SCCountryJobInfo : global::ProtoBuf.IExtensible
  {
    private global::System.Collections.Generic.List<CountryJobInfo> _info = new global::System.Collections.Generic.List<CountryJobInfo>();
    /// <summary>
    /// The list is get-only and never null, and an empty list serializes to nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CountryJobInfo> info
    {
      get { return _info; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
