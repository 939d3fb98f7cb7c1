/*
 * A protobuf-net message pairing user_id (field 1) with session_key (field 2); both are optional
 * strings that default to empty and are skipped on the wire while empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"sougou_login")]
  public partial class sougou_login : global::ProtoBuf.IExtensible
  {
    private string _user_id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }

    /// <summary>
    /// Assigning null is accepted; protobuf-net then writes nothing for the field, and a reader
    /// gets the empty-string initialiser back.
    /// </summary>
    private string _session_key = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"session_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string session_key
    {
      get { return _session_key; }
      set { _session_key = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
