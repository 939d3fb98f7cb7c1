/*
 * Defines protobuf-net message contracts that pair a repeated list of atk_info entries with a
 * reply holding two repeated lists of KeyValue pairs. Each class keeps unknown wire fields in its
 * own extension object, so they survive a read and a later write. The numeric tag in each
 * ProtoMember attribute fixes the wire layout; member names and declaration order do not.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace tortador {
[Serializable, ProtoContract(Name=@"CSRoleAtkCheckReq")]
public class CSRoleAtkCheckReq : IExtensible
{
    public CSRoleAtkCheckReq() {}
    
    /// <summary>
    /// The list is created once and has no setter, so the deserializer appends into this same
    /// instance and the property is never null; an empty list writes nothing.
    /// </summary>
    private readonly System.Collections.Generic.List<atk_info> _atks = new System.Collections.Generic.List<atk_info>();
    [ProtoMember(1, Name=@"atks", DataFormat = DataFormat.Default)]
    public List<atk_info> atks
    {
      get { return _atks; }
    }

  /// <summary>
  /// Extensible.GetExtensionObject stores fields with unknown tags here and writes them back on
  /// serialization.
  /// </summary>
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[Serializable, ProtoContract(Name=@"KeyValue")]
public class KeyValue : IExtensible
{
    public KeyValue() {}
    
    private string _key;
    [ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = DataFormat.Default)]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }

    /// <summary>
    /// DefaultValue matches the initial 0 and IsRequired is false, so an ivalue of 0 is left out on
    /// write and reads back as 0 when absent. For example, key "a" with ivalue 0 and svalue ""
    /// serializes only tag 1.
    /// </summary>
    private int _ivalue = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"ivalue", DataFormat = DataFormat.TwosComplement)]
    public int ivalue
    {
      get { return _ivalue; }
      set { _ivalue = value; }
    }

    /// <summary>
    /// Starts as "" rather than null, which matches its DefaultValue, so an untouched svalue is
    /// never written.
    /// </summary>
    private string _svalue = "";
    [DefaultValue("")]
    [ProtoMember(3, IsRequired = false, Name=@"svalue", DataFormat = DataFormat.Default)]
    public string svalue
    {
      get { return _svalue; }
      set { _svalue = value; }
    }

  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

[Serializable, ProtoContract(Name=@"SCRoleAtkCheck")]
public class SCRoleAtkCheck : IExtensible
{
    public SCRoleAtkCheck() {}
    
    /// <summary>
    /// fights and atks are separate KeyValue sequences under tags 1 and 2, and both start empty.
    /// </summary>
    private readonly System.Collections.Generic.List<KeyValue> _fights = new System.Collections.Generic.List<KeyValue>();
    [ProtoMember(1, Name=@"fights", DataFormat = DataFormat.Default)]
    public List<KeyValue> fights
    {
      get { return _fights; }
    }

    private readonly System.Collections.Generic.List<KeyValue> _atks = new System.Collections.Generic.List<KeyValue>();
    [ProtoMember(2, Name=@"atks", DataFormat = DataFormat.Default)]
    public List<KeyValue> atks
    {
      get { return _atks; }
    }

  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
