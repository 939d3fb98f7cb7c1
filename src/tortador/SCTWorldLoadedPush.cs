/*
 * Carries eleven optional fields as a protobuf-net message: an embedded PetTeamInfo at tag 1, a
 * 64-bit rid at tag 2, and int or bool values at tags 3 to 11. Every field has a declared default,
 * so only non-default values reach the wire, and a reader sees 0, false or null for anything left
 * out. The tags come from the attributes, so reordering the properties changes nothing, but
 * renumbering a tag breaks compatibility with data already encoded.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldLoadedPush")]
  public partial class SCTWorldLoadedPush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null by default and skipped while null, so a push without tag 1 leaves pet_info null for the
    /// receiver.
    /// </summary>
    private PetTeamInfo _pet_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pet_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PetTeamInfo pet_info
    {
      get { return _pet_info; }
      set { _pet_info = value; }
    }

    /// <summary>
    /// Declared as long, while rid in SCSendflowersReceivePushRsp and SCTWorldRoomChatPush is int;
    /// int32 and int64 varints share a wire format, so values within int range encode identically
    /// either way.
    /// </summary>
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    /// <summary>
    /// Varint-encoded and dropped when 0; values from 1 to 127 take a single byte after the tag.
    /// </summary>
    private int _weapon = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int weapon
    {
      get { return _weapon; }
      set { _weapon = value; }
    }

    /// <summary>
    /// wing_lev here and wing_adv at tag 5 are independent ints, each omitted on its own when 0.
    /// </summary>
    private int _wing_lev = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"wing_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_lev
    {
      get { return _wing_lev; }
      set { _wing_lev = value; }
    }

    private int _wing_adv = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"wing_adv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_adv
    {
      get { return _wing_adv; }
      set { _wing_adv = value; }
    }

    private int _avatar_lev = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"avatar_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avatar_lev
    {
      get { return _avatar_lev; }
      set { _avatar_lev = value; }
    }

    /// <summary>
    /// Only true is written, since false equals the default; a reader cannot tell an explicit false
    /// from a missing tag 7.
    /// </summary>
    private bool _wing_hide = default(bool);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"wing_hide", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool wing_hide
    {
      get { return _wing_hide; }
      set { _wing_hide = value; }
    }

    /// <summary>
    /// title and title_hide at tag 10 are separate fields, and title_hide is an int rather than a
    /// bool, so it can carry values other than 0 and 1.
    /// </summary>
    private int _title = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int title
    {
      get { return _title; }
      set { _title = value; }
    }

    private int _fuwen_suit = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"fuwen_suit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fuwen_suit
    {
      get { return _fuwen_suit; }
      set { _fuwen_suit = value; }
    }

    private int _title_hide = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"title_hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int title_hide
    {
      get { return _title_hide; }
      set { _title_hide = value; }
    }

    /// <summary>
    /// Tag 11 is the highest used here; any new member given a tag from 1 to 11 would be read as
    /// one of the existing fields.
    /// </summary>
    private int _wing_use = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"wing_use", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wing_use
    {
      get { return _wing_use; }
      set { _wing_use = value; }
    }

    /// <summary>
    /// Keeps fields whose tags this class does not declare, so tags outside 1 to 11 are preserved
    /// through a decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
