/*
 * Protobuf message pairing an active_id with a times count, as varint fields 1 and 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"activeTimesItem")]
  public partial class activeTimesItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor when deserializing.
    /// </summary>
    public activeTimesItem() {}

    /// <summary>
    /// Unlike most contracts in this namespace, these properties carry no DefaultValue attribute.
    /// Both start at 0.
    /// </summary>
    private int _active_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"active_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int active_id
    {
      get { return _active_id; }
      set { _active_id = value; }
    }
    private int _times = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
