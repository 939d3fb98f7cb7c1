/*
 * Protobuf-net message with three optional scalars: a bool under tag 1, a string under tag 2 and a
 * CSvrConfigSys enum under tag 3. Each member declares a default, so a value equal to it is not
 * written and a reader falls back to the matching field initializer.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCClientSwitch")]
  public partial class SCClientSwitch : global::ProtoBuf.IExtensible
  {
    private bool _hasPay = default(bool);
    /// <summary>
    /// A false hasPay is not sent, so a receiver cannot tell false from absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hasPay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool hasPay
    {
      get { return _hasPay; }
      set { _hasPay = value; }
    }

    private string _notify_url = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"notify_url", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string notify_url
    {
      get { return _notify_url; }
      set { _notify_url = value; }
    }

    private CSvrConfigSys.EnumMaincityType _main_city_type = default(CSvrConfigSys.EnumMaincityType);
    /// <summary>
    /// The enum travels as its underlying integer in plain varint form, and the member whose number
    /// is zero equals the default and is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"main_city_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(CSvrConfigSys.EnumMaincityType))]
    public CSvrConfigSys.EnumMaincityType main_city_type
    {
      get { return _main_city_type; }
      set { _main_city_type = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
