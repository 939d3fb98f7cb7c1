/*
 * Protocol-buffer message with a single string notice under field 1. The contract name keeps its
 * mixed-case spelling, but the wire format carries only field numbers and values, never that name.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCountryKingELectSetNotice")]
  public partial class CSCountryKingELectSetNotice : global::ProtoBuf.IExtensible
  {
    public CSCountryKingELectSetNotice() {}

    private string _notice = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string notice
    {
      get { return _notice; }
      set { _notice = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
