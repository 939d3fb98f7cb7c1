/*
 * Holds three optional integers, level, exp and week_exp, under tags 1 to 3. Each one is read and
 * written independently of the others.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildLevelPush")]
  public partial class SCGuildLevelPush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Fields are identified on the wire by tag number, not by declaration order. Renumbering 1, 2
    /// or 3 would break compatibility with peers that use the same contract.
    /// </summary>
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    private int _week_exp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"week_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int week_exp
    {
      get { return _week_exp; }
      set { _week_exp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// When createIfMissing is true, creates the holder for unrecognized fields on first use. Those
    /// fields then survive a read followed by a re-write.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
