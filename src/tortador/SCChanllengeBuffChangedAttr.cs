/*
 * Shares its first two field numbers and types with SCChanllengeBuff, an int at 1 and a long at 2,
 * but puts a different repeated nested-message list at field 3 and has no field 4. Zero scalars
 * are omitted, and the list is created with the object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChanllengeBuffChangedAttr")]
  public partial class SCChanllengeBuffChangedAttr : global::ProtoBuf.IExtensible
  {
    private int _pet_id = default(int);
    /// <summary>
    /// A pet_id of 0 is never written, so a receiver cannot tell it apart from an unset id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }

    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private global::System.Collections.Generic.List<AttrChangedInfo> _attrs = new global::System.Collections.Generic.List<AttrChangedInfo>();
    /// <summary>
    /// Each element is tag 0x1A, a length varint and its encoded bytes, kept in wire order when
    /// read back.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttrChangedInfo> attrs
    {
      get { return _attrs; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
