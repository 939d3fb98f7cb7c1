/*
 * A protobuf-net message with accessToken as field 1 and uid as field 2; both are optional strings
 * that default to empty and are skipped on the wire while empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"yeshen_login")]
  public partial class yeshen_login : global::ProtoBuf.IExtensible
  {
    private string _accessToken = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"accessToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string accessToken
    {
      get { return _accessToken; }
      set { _accessToken = value; }
    }

    /// <summary>
    /// Assigning null here is not rejected; it serializes like empty and deserializes back as the
    /// empty initialiser.
    /// </summary>
    private string _uid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string uid
    {
      get { return _uid; }
      set { _uid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
