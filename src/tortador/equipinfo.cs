/*
 * A protocol buffer message of two ints, index at tag 1 and equip at tag 2. Both default to 0 and
 * are encoded as plain varints.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// Equipment in one slot of a card.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"equipinfo")]
  public partial class equipinfo : global::ProtoBuf.IExtensible
  {
    public equipinfo() {}

    private int _index = default(int);
    /// <summary>
    /// DefaultValue(0) matches the field's initial value, so 0 is not written and an absent tag 1
    /// reads back as 0. A zero index therefore cannot be told from a missing one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }

    private int _equip = default(int);
    /// <summary>
    /// For example, equip = 300 takes a one-byte key, (2 &lt;&lt; 3) | 0 = 16, then the two-byte
    /// varint 0xAC 0x02. A negative value sign-extends to ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equip
    {
      get { return _equip; }
      set { _equip = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
