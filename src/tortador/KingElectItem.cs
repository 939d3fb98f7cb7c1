/*
 * Describes one king-election candidate as a protobuf-net message with field numbers 1 to 7: role
 * id, rank, money, guild name, guild leader name, vip and avatar. Integer fields default to 0 and
 * strings to an empty string. Values equal to these defaults are left out when writing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// One candidate of the king election.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"KingElectItem")]
  public partial class KingElectItem : global::ProtoBuf.IExtensible
  {
    public KingElectItem() {}

    /// <summary>
    /// rid is a 64-bit varint. A positive id of 2^40 takes six bytes, and a negative one takes ten.
    /// </summary>
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }

    private int _money = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }

    /// <summary>
    /// Initialised to an empty string, not null, so a candidate read from a stream without field 4
    /// still has a usable empty name.
    /// </summary>
    private string _guildName = "";
    /// <summary>
    /// Strings use the length-delimited wire type 2, so field 4's key byte is 0x22, which is (4
    /// &lt;&lt; 3) | 2. The key is followed by the UTF-8 byte length and then the bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }

    /// <summary>
    /// Has the same empty default as guildName, so an empty leader name is not written.
    /// </summary>
    private string _guildLeaderName = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"guildLeaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildLeaderName
    {
      get { return _guildLeaderName; }
      set { _guildLeaderName = value; }
    }

    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }

    private int _avatar = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }

    /// <summary>
    /// Keeps fields with unknown numbers from the stream, so a rewrite carries them on.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
