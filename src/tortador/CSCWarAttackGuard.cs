/*
 * Holds the contract half of the partial class: the ProtoContract attribute, constructor and
 * extension store. The four data members sit in the Damage part.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCWarAttackGuard")]
  public partial class CSCWarAttackGuard : global::ProtoBuf.IExtensible
  {
    public CSCWarAttackGuard() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
