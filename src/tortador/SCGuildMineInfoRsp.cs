/*
 * Combines two integers, gid and mail_times, with a nested GuildMineInfo under tags 1 to 3 of a
 * protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildMineInfoRsp")]
  public partial class SCGuildMineInfoRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Written as a varint only when nonzero. A gid of 0 and a missing gid decode to the same
    /// value.
    /// </summary>
    private int _gid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gid
    {
      get { return _gid; }
      set { _gid = value; }
    }

    /// <summary>
    /// Negative values are accepted, but with TwosComplement encoding a negative int takes ten
    /// bytes on the wire.
    /// </summary>
    private int _mail_times = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mail_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mail_times
    {
      get { return _mail_times; }
      set { _mail_times = value; }
    }

    /// <summary>
    /// Remains null until a sender includes field 3. Consumers must handle null before reading its
    /// members.
    /// </summary>
    private GuildMineInfo _info = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GuildMineInfo info
    {
      get { return _info; }
      set { _info = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
