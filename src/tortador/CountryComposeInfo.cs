/*
 * Protobuf-net message with equip_id, name and quality under tags 1 to 3. Each has a DefaultValue
 * that protobuf-net treats as unset: 0 for the integers and the empty string for name.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CountryComposeInfo")]
  public partial class CountryComposeInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// equip_id and quality are plain varints. An id of 0 cannot be told apart on the wire from one
    /// never set, since neither produces a tag 1.
    /// </summary>
    private int _equip_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }

    /// <summary>
    /// Starts as the empty string to match its DefaultValue, so reading name on a fresh or decoded
    /// instance does not yield null.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private int _quality = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
