/*
 * Defines a protobuf-net message that mixes two repeated sub-message lists, AttrAdv at tag 1 and
 * EquipId at tag 3, with three optional ints at tags 2, 4 and 5. Fields may arrive in any order,
 * and the reader places each one by its tag. The lists are built with the object and have no
 * setters, so deserialization adds to them in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEquipAwakeRsp")]
  public partial class SCEquipAwakeRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each AttrAdv goes out under key 0x0A as its own length-delimited record; an empty list
    /// writes nothing.
    /// </summary>
    private global::System.Collections.Generic.List<AttrAdv> _refine = new global::System.Collections.Generic.List<AttrAdv>();
    [global::ProtoBuf.ProtoMember(1, Name=@"refine", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttrAdv> refine
    {
      get { return _refine; }
    }

    private int _case_id = default(int);
    /// <summary>
    /// Omitted when 0, so a response that leaves it unset and one that sets it to 0 look the same
    /// to the reader.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int case_id
    {
      get { return _case_id; }
      set { _case_id = value; }
    }

    /// <summary>
    /// Key byte for this length-delimited tag is (3 &lt;&lt; 3) | 2 = 0x1A, repeated once per
    /// EquipId in list order.
    /// </summary>
    private global::System.Collections.Generic.List<EquipId> _del_equips = new global::System.Collections.Generic.List<EquipId>();
    [global::ProtoBuf.ProtoMember(3, Name=@"del_equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EquipId> del_equips
    {
      get { return _del_equips; }
    }

    private int _equip_id = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }

    private int _awake = default(int);
    /// <summary>
    /// Varint under key 0x28, written only when nonzero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"awake", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awake
    {
      get { return _awake; }
      set { _awake = value; }
    }

    /// <summary>
    /// Holds fields whose tags are not declared here, so a message that is read and then rewritten
    /// keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
