/*
 * Request message holding one integer, area_id, on protobuf tag 1. It starts at zero, so an unset
 * area_id decodes as zero.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSAreaAddr")]
  public partial class CSAreaAddr : global::ProtoBuf.IExtensible
  {
    public CSAreaAddr() {}

    private int _area_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int area_id
    {
      get { return _area_id; }
      set { _area_id = value; }
    }
    /// <summary>
    /// Retains unknown fields for round-tripping.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
