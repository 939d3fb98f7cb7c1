/*
 * Protobuf-net message with four optional scalars under tags 1 to 4, followed by a repeated list
 * of KingElectItem under tag 5. The scalars are kingVIP and kingLevel as ints and kingName and
 * kingGuildName as strings. Defaults of zero and empty string mean such values are left out of the
 * encoding, so a reader sees a missing field and a zero or empty one the same way.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCountryKingElectInfoRsp")]
  public partial class SCCountryKingElectInfoRsp : global::ProtoBuf.IExtensible
  {
    private int _kingVIP = default(int);
    /// <summary>
    /// Plain varint encoding: a kingVIP of 3 takes one byte after its tag, and a negative value
    /// takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"kingVIP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int kingVIP
    {
      get { return _kingVIP; }
      set { _kingVIP = value; }
    }

    private string _kingName = "";
    /// <summary>
    /// Strings are written as length-prefixed UTF-8, and an empty kingName is skipped entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"kingName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string kingName
    {
      get { return _kingName; }
      set { _kingName = value; }
    }

    private int _kingLevel = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"kingLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int kingLevel
    {
      get { return _kingLevel; }
      set { _kingLevel = value; }
    }

    private string _kingGuildName = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"kingGuildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string kingGuildName
    {
      get { return _kingGuildName; }
      set { _kingGuildName = value; }
    }

    private global::System.Collections.Generic.List<KingElectItem> _infos = new global::System.Collections.Generic.List<KingElectItem>();
    /// <summary>
    /// Protobuf-net reads fields by tag in any order, so this list may be decoded before or after
    /// the scalar fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<KingElectItem> infos
    {
      get { return _infos; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
