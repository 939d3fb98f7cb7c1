/*
 * A protobuf-net message with three optional strings, suid, deviceid and token, as fields 1 to 3.
 * Each starts empty, and protobuf-net omits any field still equal to the empty default.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"xinlang_login")]
  public partial class xinlang_login : global::ProtoBuf.IExtensible
  {
    private string _suid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"suid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string suid
    {
      get { return _suid; }
      set { _suid = value; }
    }

    /// <summary>
    /// Tags, not declaration order, identify each field, so reordering these properties is harmless
    /// but renumbering them breaks readers.
    /// </summary>
    private string _deviceid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"deviceid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string deviceid
    {
      get { return _deviceid; }
      set { _deviceid = value; }
    }

    private string _token = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }

    /// <summary>
    /// The extension store is created on demand and keeps unknown fields so they round-trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
