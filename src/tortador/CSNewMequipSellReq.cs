/*
 * Request message holding a repeated list of UnMEquiped entries under tag 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSNewMequipSellReq")]
  public partial class CSNewMequipSellReq : global::ProtoBuf.IExtensible
  {
    public CSNewMequipSellReq() {}

    /// <summary>
    /// Readonly and created up front, so it is never null. Callers Add entries, each written as its
    /// own length-delimited submessage, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.UnMEquiped> _sells = new global::System.Collections.Generic.List<global::tortador.UnMEquiped>();
    [global::ProtoBuf.ProtoMember(1, Name=@"sells", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.UnMEquiped> sells
    {
      get { return _sells; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
