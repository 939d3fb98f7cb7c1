/*
 * Protobuf message holding one bool, enter, as field 1, with a plain get/set property over its
 * private field.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSWorldBossEnterOrLeaveRsp")]
  public partial class CSWorldBossEnterOrLeaveRsp : global::ProtoBuf.IExtensible
  {
    public CSWorldBossEnterOrLeaveRsp() {}

    /// <summary>
    /// Only true reaches the wire; false is the default, is left out, and reads back as false.
    /// </summary>
    private bool _enter = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"enter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool enter
    {
      get { return _enter; }
      set { _enter = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
