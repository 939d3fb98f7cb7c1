/*
 * Holds a list of GWarDuelFight entries on tag 1 together with an int round on tag 2 as one
 * protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GWarDuelHistoryFights")]
  public partial class GWarDuelHistoryFights : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Get-only and created with the object, so fights is never null; protobuf-net adds each
    /// decoded entry to this same list, so deserializing into an instance that already holds fights
    /// appends to them.
    /// </summary>
    private global::System.Collections.Generic.List<GWarDuelFight> _fights = new global::System.Collections.Generic.List<GWarDuelFight>();
    [global::ProtoBuf.ProtoMember(1, Name=@"fights", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GWarDuelFight> fights
    {
      get { return _fights; }
    }

    private int _round = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int round
    {
      get { return _round; }
      set { _round = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
