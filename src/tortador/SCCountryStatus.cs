/*
 * A protobuf-net message carrying a repeated int list at tag 1 and a repeated CountryStatus list
 * at tag 2. Both lists are readonly, never null and filled in place on decode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="SCCountryStatus")]
  public class SCCountryStatus : global::ProtoBuf.IExtensible
  {
    private readonly List<int> _status = new List<int>();
    /// <summary>
    /// No IsPacked is set, so each int is written with its own tag: the list 4, 5 encodes as 0x08
    /// 0x04 0x08 0x05.
    /// </summary>
    [ProtoMember(1, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> status
    {
      get { return _status; }
    }

    private readonly List<CountryStatus> _countryStatus = new List<CountryStatus>();
    [ProtoMember(2, Name="countryStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<CountryStatus> countryStatus
    {
      get { return _countryStatus; }
    }

    private IExtension extensionObject;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
