/*
 * A protobuf-net message with username as field 1 and token as field 2; both are optional strings
 * that default to empty, and an empty value counts as the default and is not serialized.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"sy07073_login")]
  public partial class sy07073_login : global::ProtoBuf.IExtensible
  {
    private string _username = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string username
    {
      get { return _username; }
      set { _username = value; }
    }

    /// <summary>
    /// A receiver cannot tell an empty token from a missing one, because both arrive as the empty
    /// string.
    /// </summary>
    private string _token = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
