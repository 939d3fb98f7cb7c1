/*
 * Supplies the contract attribute, the constructor and the unknown-field storage for the partial
 * CSAreaBossAddDamage message, whose data members are declared in its other part.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSAreaBossAddDamage")]
  public partial class CSAreaBossAddDamage : global::ProtoBuf.IExtensible
  {
    public CSAreaBossAddDamage() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
