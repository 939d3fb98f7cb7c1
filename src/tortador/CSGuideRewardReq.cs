/*
 * Protobuf-net request message with three optional ints, id, module and step, in fields 1 to 3.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuideRewardReq")]
  public partial class CSGuideRewardReq : global::ProtoBuf.IExtensible
  {
    public CSGuideRewardReq() {}

    private int _id = default(int);
    /// <summary>
    /// Keys are 0x08, 0x10 and 0x18 for the three fields, and they are written in field-number
    /// order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _module = default(int);
    /// <summary>
    /// module is encoded on its own; any field not sent reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"module", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int module
    {
      get { return _module; }
      set { _module = value; }
    }
    private int _step = default(int);
    /// <summary>
    /// step = 2 with id and module left at 0 encodes as just 18 02, since zeros are skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int step
    {
      get { return _step; }
      set { _step = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
