/*
 * Request message carrying one repeated integer field, buffs, on tag 1. The list starts empty and
 * cannot be replaced.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSActivityViewBuff")]
  public partial class CSActivityViewBuff : global::ProtoBuf.IExtensible
  {
    public CSActivityViewBuff() {}

    /// <summary>
    /// Callers add entries through the getter. Decoding appends to whatever is already in the list,
    /// so reusing an instance for a second decode keeps the old entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _buffs = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"buffs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> buffs
    {
      get { return _buffs; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
