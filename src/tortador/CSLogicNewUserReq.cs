/*
 * Three-field protobuf-net message for creating a new role. Unlike most messages here, each field
 * carries a DefaultValue attribute that matches its initializer.
 */
namespace tortador
{
  /// <summary>
  /// The new role's request, from the creation window: the name typed, the profession chosen (the
  /// model that SCLogicAccInfo.model gives back) and the country chosen.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLogicNewUserReq")]
  public partial class CSLogicNewUserReq : global::ProtoBuf.IExtensible
  {
    public CSLogicNewUserReq() {}

    /// <summary>
    /// Starts as an empty string rather than null, so a decoded message without tag 1 gives an
    /// empty name. Because DefaultValue is also empty, protobuf-net leaves an empty name out of the
    /// bytes.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// DefaultValue(0) lets protobuf-net skip writing model when it is 0, so a receiver sees 0 and
    /// absent as the same.
    /// </summary>
    private int _model = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int model
    {
      get { return _model; }
      set { _model = value; }
    }

    /// <summary>
    /// Tag 3 follows the same default rule, so a country of 0 is not written.
    /// </summary>
    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
