/*
 * Carries a source and an experience amount as a protobuf-net message with two optional varint
 * ints, tags 1 and 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AddExpValid")]
  public partial class AddExpValid : global::ProtoBuf.IExtensible
  {
    public AddExpValid() {}

    private int _source = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int source
    {
      get { return _source; }
      set { _source = value; }
    }
    private int _num = default(int);
    /// <summary>
    /// TwosComplement encodes the int as a plain varint: 100 takes one byte, while -1 takes ten
    /// bytes because its sign is extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
