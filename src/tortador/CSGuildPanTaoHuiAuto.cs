/*
 * Protobuf-net message with two optional ints, type as field 1 and day_num as field 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildPanTaoHuiAuto")]
  public partial class CSGuildPanTaoHuiAuto : global::ProtoBuf.IExtensible
  {
    public CSGuildPanTaoHuiAuto() {}

    private int _type = default(int);
    /// <summary>
    /// Key 0x08; a type of 0 is skipped and decodes back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _day_num = default(int);
    /// <summary>
    /// Key 0x10; type = 1, day_num = 7 encodes as 08 01 10 07, four bytes in field-number order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"day_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int day_num
    {
      get { return _day_num; }
      set { _day_num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
