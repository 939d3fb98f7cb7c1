/*
 * Defines a protobuf-net message with the same four fields, tags and defaults as
 * SCPVPChanllengeAccepted: an Opponent basicInfo, a DetailInfo detailInfo, a string ip and an int
 * port.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPVPChanllengeReply")]
  public partial class SCPVPChanllengeReply : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// basicInfo and detailInfo are null until set or read from the wire, and null values are not
    /// written.
    /// </summary>
    private Opponent _basicInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"basicInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Opponent basicInfo
    {
      get { return _basicInfo; }
      set { _basicInfo = value; }
    }

    private DetailInfo _detailInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"detailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DetailInfo detailInfo
    {
      get { return _detailInfo; }
      set { _detailInfo = value; }
    }

    /// <summary>
    /// Empty string by default rather than null; an empty value is skipped on write.
    /// </summary>
    private string _ip = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ip
    {
      get { return _ip; }
      set { _ip = value; }
    }

    /// <summary>
    /// An int carried as a plain varint; 0 is the default and is not sent, and the property accepts
    /// any int, with no range check.
    /// </summary>
    private int _port = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int port
    {
      get { return _port; }
      set { _port = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
