/*
 * A protocol buffer message holding two ints, card_id at tag 1 and space_id at tag 2. With no
 * constructor declared, the implicit parameterless one lets the serializer create instances.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"setCardArgs")]
  public partial class setCardArgs : global::ProtoBuf.IExtensible
  {
    private int _card_id = default(int);
    /// <summary>
    /// DefaultValue(0) matches the field's initial value, so 0 is not written and an absent tag
    /// reads back as 0. A zero id is indistinguishable from no id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int card_id
    {
      get { return _card_id; }
      set { _card_id = value; }
    }

    private int _space_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"space_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int space_id
    {
      get { return _space_id; }
      set { _space_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
