/*
 * Protocol-buffer message carrying a repeated list of nested RoleRewardInfo messages under field
 * 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCountryTreasuryReward")]
  public partial class CSCountryTreasuryReward : global::ProtoBuf.IExtensible
  {
    public CSCountryTreasuryReward() {}

    /// <summary>
    /// Never null and get-only; each element is written as its own length-prefixed field-1 record,
    /// deserialization appends to this existing list, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.RoleRewardInfo> _infos = new global::System.Collections.Generic.List<global::tortador.RoleRewardInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.RoleRewardInfo> infos
    {
      get { return _infos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
