/*
 * Holds one ranking row as five optional members on tags 1 to 5: gid, rid, name, harm and mnum.
 * Ints and longs go out as two's complement varints and the name as a length-prefixed string.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// One guild of the guild war siege damage ranking.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GWarSiegeGRankItem")]
  public partial class GWarSiegeGRankItem : global::ProtoBuf.IExtensible
  {
    public GWarSiegeGRankItem() {}

    private int _gid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gid
    {
      get { return _gid; }
      set { _gid = value; }
    }

    /// <summary>
    /// rid is a long here; as a varint it stays wire-compatible with an int rid for any value
    /// inside the int range, while larger values only fit the long.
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
    /// Empty string by default, so an absent name reads back as empty rather than null.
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
    /// harm is 64-bit, so totals above 2,147,483,647 fit; a harm of 1,000,000,000,000 needs 40 bits
    /// and so six varint bytes after the key.
    /// </summary>
    private long _harm = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"harm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long harm
    {
      get { return _harm; }
      set { _harm = value; }
    }

    private int _mnum = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mnum
    {
      get { return _mnum; }
      set { _mnum = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
