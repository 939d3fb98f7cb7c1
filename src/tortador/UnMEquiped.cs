/*
 * Protobuf message holding a repeated list of SampleMEquiped messages (field 1) and an int
 * mequip_id (field 2). Reading fills the list in order, one element per occurrence of field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnMEquiped")]
  public partial class UnMEquiped : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created with the object and never replaced, since there is no setter. Deserializing appends
    /// to it, and an empty list is simply not written.
    /// </summary>
    private global::System.Collections.Generic.List<SampleMEquiped> _sampleMEquipeds = new global::System.Collections.Generic.List<SampleMEquiped>();
    [global::ProtoBuf.ProtoMember(1, Name=@"sampleMEquipeds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SampleMEquiped> sampleMEquipeds
    {
      get { return _sampleMEquipeds; }
    }

    private int _mequip_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mequip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mequip_id
    {
      get { return _mequip_id; }
      set { _mequip_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
