/*
 * Protobuf message holding a single string msg as field 1, with unknown incoming fields kept in
 * the extension object.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTWorldRoomChat")]
  public partial class CSTWorldRoomChat : global::ProtoBuf.IExtensible
  {
    public CSTWorldRoomChat() {}

    /// <summary>
    /// Null is skipped when writing, so a receiver sees null for an unset msg.
    /// </summary>
    private string _msg = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
