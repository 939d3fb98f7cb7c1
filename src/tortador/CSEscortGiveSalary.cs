/*
 * Protobuf-net message whose only content is a repeated list of SalaryItem sub-messages in field
 * 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEscortGiveSalary")]
  public partial class CSEscortGiveSalary : global::ProtoBuf.IExtensible
  {
    public CSEscortGiveSalary() {}

    /// <summary>
    /// The list exists from construction and has no setter, so callers fill it with Add; each entry
    /// is written as its own 0x0A-tagged sub-message and an empty list serializes to nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.SalaryItem> _items = new global::System.Collections.Generic.List<global::tortador.SalaryItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.SalaryItem> items
    {
      get { return _items; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
