/*
 * Holds one ranking row for protobuf-net: rank, gid, guild name, fight and level, then the
 * leader's name, vip and avatar, on tags 1 to 8. Every member is optional and carries a
 * DefaultValue equal to its initial value, so zeros and empty strings are skipped when writing and
 * restored when reading.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// One guild of the guild fight ranking.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildFightRankItem")]
  public partial class GuildFightRankItem : global::ProtoBuf.IExtensible
  {
    public GuildFightRankItem() {}

    /// <summary>
    /// rank is stored as sent; nothing here ties it to the order of items in a list or to the fight
    /// value.
    /// </summary>
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }

    /// <summary>
    /// gid is a long here, unlike the int gid of FriendInfo; both are varints, so a value inside
    /// the int range encodes to the same bytes either way.
    /// </summary>
    private long _gid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long gid
    {
      get { return _gid; }
      set { _gid = value; }
    }

    /// <summary>
    /// Starts empty, not null, and an absent name reads back as empty, so callers can use it
    /// without a null check unless they assign null themselves.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// fight is an int, so it cannot exceed 2,147,483,647; a negative fight would be written as ten
    /// bytes since two's complement varints sign-extend.
    /// </summary>
    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private string _leader_name = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string leader_name
    {
      get { return _leader_name; }
      set { _leader_name = value; }
    }

    private int _leader_vip = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"leader_vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leader_vip
    {
      get { return _leader_vip; }
      set { _leader_vip = value; }
    }

    private int _leader_avatar = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"leader_avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leader_avatar
    {
      get { return _leader_avatar; }
      set { _leader_avatar = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
