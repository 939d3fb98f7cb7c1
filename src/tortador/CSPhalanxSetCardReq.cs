/*
 * Carries a repeated list of setCardArgs at tag 1. Each entry is encoded as its own
 * length-prefixed nested message under that tag.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPhalanxSetCardReq")]
  public partial class CSPhalanxSetCardReq : global::ProtoBuf.IExtensible
  {
    public CSPhalanxSetCardReq() {}

    /// <summary>
    /// Readonly and created here, so sets is never null. Callers fill it with Add, and reading
    /// appends decoded entries to this same list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.setCardArgs> _sets = new global::System.Collections.Generic.List<global::tortador.setCardArgs>();
    [global::ProtoBuf.ProtoMember(1, Name=@"sets", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.setCardArgs> sets
    {
      get { return _sets; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
