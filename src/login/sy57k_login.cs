/*
 * A protobuf-net message with mem_id as field 1 and token as field 2; both are optional strings
 * that start empty and are left off the wire while empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"sy57k_login")]
  public partial class sy57k_login : global::ProtoBuf.IExtensible
  {
    private string _mem_id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mem_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mem_id
    {
      get { return _mem_id; }
      set { _mem_id = value; }
    }

    private string _token = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }

    /// <summary>
    /// This holds fields whose tags the class does not declare. GetExtensionObject creates it
    /// lazily, so those fields are written back out unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
