/*
 * Declares peltevo_xiyoubaiye_login, a protobuf-net message with the same fields and tags as
 * peltevo_dongshengzhangsheng_login: openId on tag 1 and sdkVersion on tag 2.
 */
namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"peltevo_xiyoubaiye_login")]
  public partial class peltevo_xiyoubaiye_login : global::ProtoBuf.IExtensible
  {
    public peltevo_xiyoubaiye_login() {}

    /// <summary>
    /// The two classes share a layout but have different contract names, so each stays a distinct
    /// message type while the same values encode to the same bytes in either.
    /// </summary>
    private string _openId = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openId
    {
      get { return _openId; }
      set { _openId = value; }
    }
    private string _sdkVersion = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sdkVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sdkVersion
    {
      get { return _sdkVersion; }
      set { _sdkVersion = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
