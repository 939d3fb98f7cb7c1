/*
 * Bundles an int userID with three strings (authCode, platformType and platformOrderId) as fields
 * 1 to 4 of the yqyx_payInfo protobuf message. Each field starts at 0 or empty, and protobuf-net
 * writes only those that differ, so a reader cannot tell a field left at its default from one
 * never set.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"yqyx_payInfo")]
  public partial class yqyx_payInfo : global::ProtoBuf.IExtensible
  {
    private int _userID = default(int);
    /// <summary>
    /// Written as a varint, so a negative userID costs ten bytes while a positive one takes at most
    /// five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int userID
    {
      get { return _userID; }
      set { _userID = value; }
    }

    private string _authCode = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"authCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string authCode
    {
      get { return _authCode; }
      set { _authCode = value; }
    }

    private string _platformType = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"platformType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string platformType
    {
      get { return _platformType; }
      set { _platformType = value; }
    }

    private string _platformOrderId = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"platformOrderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string platformOrderId
    {
      get { return _platformOrderId; }
      set { _platformOrderId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Fields of unknown tag read from the wire are kept here and written back, so extra fields a
    /// sender adds beyond tag 4 are not lost when this object is written again.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
