/*
 * A protobuf-net message with checkCode as field 1 and userID as field 2; each is an optional
 * string that starts empty and is not written while empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"yqyx_ios_login")]
  public partial class yqyx_ios_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The tags and types are identical to yqyx_android_login, so the two contracts share one wire
    /// format, and changing a tag here alone would break that.
    /// </summary>
    private string _checkCode = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"checkCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string checkCode
    {
      get { return _checkCode; }
      set { _checkCode = value; }
    }

    private string _userID = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string userID
    {
      get { return _userID; }
      set { _userID = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
