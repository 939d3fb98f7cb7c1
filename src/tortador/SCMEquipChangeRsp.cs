/*
 * Defines a protobuf-net message that carries three repeated MEquip lists under wire tags 1, 2 and
 * 3, plus an extension slot that keeps any fields the contract does not declare. Each list is
 * created along with the object and is exposed only through a getter. A reader therefore fills the
 * list in place, and callers add or clear items rather than replace the list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCMEquipChangeRsp")]
  public partial class SCMEquipChangeRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts empty, so a message without this tag yields an empty list, never null.
    /// </summary>
    private global::System.Collections.Generic.List<MEquip> _dataChange = new global::System.Collections.Generic.List<MEquip>();
    [global::ProtoBuf.ProtoMember(1, Name=@"dataChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MEquip> dataChange
    {
      get { return _dataChange; }
    }

    private global::System.Collections.Generic.List<MEquip> _delMEquips = new global::System.Collections.Generic.List<MEquip>();
    [global::ProtoBuf.ProtoMember(2, Name=@"delMEquips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MEquip> delMEquips
    {
      get { return _delMEquips; }
    }

    private global::System.Collections.Generic.List<MEquip> _addMEquips = new global::System.Collections.Generic.List<MEquip>();
    [global::ProtoBuf.ProtoMember(3, Name=@"addMEquips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MEquip> addMEquips
    {
      get { return _addMEquips; }
    }

    /// <summary>
    /// Holds fields whose tags the contract does not declare, so they survive a read followed by a
    /// write; it is created only when the library asks with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
