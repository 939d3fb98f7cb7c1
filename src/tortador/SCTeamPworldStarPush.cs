/*
 * Carries an int pworld_id, a string ip, an int port and an int aid as optional fields of a
 * protobuf-net message. The setters only store values, so nothing here checks that ip parses as an
 * address or that port lies in any range.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTeamPworldStarPush")]
  public partial class SCTeamPworldStarPush : global::ProtoBuf.IExtensible
  {
    private int _pworld_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pworld_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pworld_id
    {
      get { return _pworld_id; }
      set { _pworld_id = value; }
    }

    /// <summary>
    /// Defaults to an empty string, which is not serialized; a non-empty value is written as UTF-8
    /// with a length prefix under tag 0x12.
    /// </summary>
    private string _ip = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ip
    {
      get { return _ip; }
      set { _ip = value; }
    }

    /// <summary>
    /// An int, so a value such as 8080 takes two varint bytes after tag 0x18.
    /// </summary>
    private int _port = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int port
    {
      get { return _port; }
      set { _port = value; }
    }

    private int _aid = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int aid
    {
      get { return _aid; }
      set { _aid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
