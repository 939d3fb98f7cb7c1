/*
 * Protobuf-net message pairing a repeated list of TreasuryLog under tag 1 with an int min_day
 * under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCountryTreasuryLogInfo")]
  public partial class SCCountryTreasuryLogInfo : global::ProtoBuf.IExtensible
  {
    private global::System.Collections.Generic.List<TreasuryLog> _info = new global::System.Collections.Generic.List<TreasuryLog>();
    /// <summary>
    /// The list is get-only and never null; an empty list encodes to nothing and decodes as empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TreasuryLog> info
    {
      get { return _info; }
    }

    private int _min_day = default(int);
    /// <summary>
    /// A min_day of zero equals the default and is not sent, so a reader sees zero either way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"min_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int min_day
    {
      get { return _min_day; }
      set { _min_day = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
