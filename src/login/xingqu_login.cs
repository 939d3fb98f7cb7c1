/*
 * A protobuf-net message with token as field 1 and cch_id as field 2; both are optional strings
 * that start empty and are omitted when empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"xingqu_login")]
  public partial class xingqu_login : global::ProtoBuf.IExtensible
  {
    private string _token = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }

    /// <summary>
    /// Field 2 is independent of field 1, so either may be absent on the wire, and a reader then
    /// sees the empty initialiser.
    /// </summary>
    private string _cch_id = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cch_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string cch_id
    {
      get { return _cch_id; }
      set { _cch_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
