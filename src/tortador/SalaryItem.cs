/*
 * Pairs an int rid with an int salary as a protobuf-net message; both are optional varint fields
 * with plain accessors and no validation.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SalaryItem")]
  public partial class SalaryItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Public parameterless constructor, which protobuf-net can use to create instances when
    /// reading.
    /// </summary>
    public SalaryItem() {}

    /// <summary>
    /// An int here, while other messages in this namespace use long for rid.
    /// </summary>
    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private int _salary = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"salary", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int salary
    {
      get { return _salary; }
      set { _salary = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
