/*
 * Carries one ranking row (rank, name and damage) as fields 1 to 3 of the world_rank protobuf
 * message; protobuf-net fills the fields on read and omits any that still hold their default of 0,
 * empty or 0.0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// One entry of the world boss damage ranking; damage is the role's share of the boss's HP (WorldBossSys.CWbRank).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"world_rank")]
  public partial class world_rank : global::ProtoBuf.IExtensible
  {
    public world_rank() {}

    private int _rank = default(int);
    /// <summary>
    /// A rank of 0 is never written, so a reader gets 0 both for an unset rank and for one set to
    /// 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }

    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private float _damage = default(float);
    /// <summary>
    /// FixedSize stores the float as four bytes whatever its value, and 0.0 is left out like the
    /// other defaults.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float damage
    {
      get { return _damage; }
      set { _damage = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
