/*
 * Describes one entry through rank, level, name, member_num, exp and notice, plus a repeated list
 * of GuildPreviewMember under tag 7. Every scalar field is optional and reads back as 0 or an
 * empty string when absent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildPreviewRsp")]
  public partial class SCGuildPreviewRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Sent as a varint and skipped when 0, so a missing rank reads back as 0.
    /// </summary>
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// Starts as an empty string, so a fresh instance never returns null here. An empty name is not
    /// written.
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
    /// Carried separately from members. This class does not derive one from the other, so
    /// member_num and members.Count can differ.
    /// </summary>
    private int _member_num = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"member_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int member_num
    {
      get { return _member_num; }
      set { _member_num = value; }
    }

    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    /// <summary>
    /// Uses the same empty-string default as name. When present, it is written length-prefixed like
    /// any protobuf string.
    /// </summary>
    private string _notice = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string notice
    {
      get { return _notice; }
      set { _notice = value; }
    }

    /// <summary>
    /// Has no setter. Deserialization appends each GuildPreviewMember to this list, which is
    /// created up front, and keeps the entries in wire order.
    /// </summary>
    private global::System.Collections.Generic.List<GuildPreviewMember> _members = new global::System.Collections.Generic.List<GuildPreviewMember>();
    [global::ProtoBuf.ProtoMember(7, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GuildPreviewMember> members
    {
      get { return _members; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
