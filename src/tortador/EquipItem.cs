using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// An equipment item the server pushes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipItem")]
  public partial class EquipItem : global::ProtoBuf.IExtensible
  {
    public EquipItem() {}

    private int _equip_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }

    private int _case_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int case_id
    {
      get { return _case_id; }
      set { _case_id = value; }
    }

    private int _refine = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refine
    {
      get { return _refine; }
      set { _refine = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
