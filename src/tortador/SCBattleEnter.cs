/*
 * Sends the units entering a battle as a list of UnitDetailInfo under protobuf-net field 1. An
 * empty list is not written and reads back as an empty list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleEnter")]
  public partial class SCBattleEnter : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each unit is a nested message with its own tag. The getter-only list is filled in place on
    /// read.
    /// </summary>
    private global::System.Collections.Generic.List<UnitDetailInfo> _units = new global::System.Collections.Generic.List<UnitDetailInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UnitDetailInfo> units
    {
      get { return _units; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
