/*
 * Holds the contract attributes and extension storage for CSKingStatueDamage; its rid and damage
 * fields, tags 1 and 2, are declared in the partial CSKingStatueDamage.Damage.cs.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSKingStatueDamage")]
  public partial class CSKingStatueDamage : global::ProtoBuf.IExtensible
  {
    public CSKingStatueDamage() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
