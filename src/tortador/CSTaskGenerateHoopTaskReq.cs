/*
 * Protobuf message carrying one integer, hoopTaskType, as field 1; the property does nothing
 * beyond reading and writing its backing field.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTaskGenerateHoopTaskReq")]
  public partial class CSTaskGenerateHoopTaskReq : global::ProtoBuf.IExtensible
  {
    public CSTaskGenerateHoopTaskReq() {}

    /// <summary>
    /// No range is enforced here; any int is sent as a varint, and 0 is not sent at all.
    /// </summary>
    private int _hoopTaskType = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hoopTaskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hoopTaskType
    {
      get { return _hoopTaskType; }
      set { _hoopTaskType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
