/*
 * Holds an integer is_in_fight (field 1), an integer rid (field 2) and an optional nested
 * SnatchPlayerDetail message, detail (field 3), for SCGWarDuelGetOpponents. Zero integers and a
 * null detail are left off the wire, and unknown tags are kept in the extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarDuelGetOpponents")]
  public partial class SCGWarDuelGetOpponents : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Example: is_in_fight = 1 encodes as the two bytes 0x08 0x01.
    /// </summary>
    private int _is_in_fight = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_in_fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int is_in_fight
    {
      get { return _is_in_fight; }
      set { _is_in_fight = value; }
    }

    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    /// <summary>
    /// Stays null when field 3 is absent, so code reading detail needs a null check even when the
    /// other fields are set.
    /// </summary>
    private SnatchPlayerDetail _detail = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SnatchPlayerDetail detail
    {
      get { return _detail; }
      set { _detail = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
