/*
 * Defines a protobuf-net message with seven optional fields: the ints mid, seq, sid and sindex,
 * the longs hp and target, and a Possition targetPos under tag 7. The tags run mid 1, seq 2, hp 3,
 * target 4, sid 5 and sindex 6. The numbering therefore differs from SCPVEMove even where the
 * field names match.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPVESkill")]
  public partial class SCPVESkill : global::ProtoBuf.IExtensible
  {
    private int _mid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mid
    {
      get { return _mid; }
      set { _mid = value; }
    }

    private int _seq = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }

    /// <summary>
    /// Tag 3 here, while hp in SCPVEMove uses tag 4; changing either number breaks decoding for
    /// peers that still use the old tag.
    /// </summary>
    private long _hp = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long hp
    {
      get { return _hp; }
      set { _hp = value; }
    }

    /// <summary>
    /// A target of 0 is not sent, so a reader gets 0 both for an explicit 0 and for a missing tag.
    /// </summary>
    private long _target = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long target
    {
      get { return _target; }
      set { _target = value; }
    }

    /// <summary>
    /// sid and sindex are plain varints; on the reading side, an index of 0 is indistinguishable
    /// from an absent one.
    /// </summary>
    private int _sid = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sid
    {
      get { return _sid; }
      set { _sid = value; }
    }

    private int _sindex = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sindex
    {
      get { return _sindex; }
      set { _sindex = value; }
    }

    /// <summary>
    /// Stays null unless tag 7 is present, so a skill message without a target position yields null
    /// here.
    /// </summary>
    private Possition _targetPos = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"targetPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Possition targetPos
    {
      get { return _targetPos; }
      set { _targetPos = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
