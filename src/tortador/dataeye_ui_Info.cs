/*
 * A protocol buffer message that declares no fields, so anything read into it is kept only as
 * unknown data.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"dataeye_ui_Info")]
  public partial class dataeye_ui_Info : global::ProtoBuf.IExtensible
  {
    public dataeye_ui_Info() {}

    /// <summary>
    /// Holds those unknown fields once created, so serializing the message again writes them back
    /// out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
