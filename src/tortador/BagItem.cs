/*
 * Describes one bag entry as four optional ints: count, item id, source and gettime.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BagItem")]
  public partial class BagItem : global::ProtoBuf.IExtensible
  {
    public BagItem() {}

    /// <summary>
    /// Count is tag 1 and id is tag 2; keep these numbers, because swapping them would read every
    /// stored count as an id.
    /// </summary>
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _source = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int source
    {
      get { return _source; }
      set { _source = value; }
    }
    /// <summary>
    /// An int, so whatever time value it holds must fit in 32 bits; this message does not define
    /// its unit.
    /// </summary>
    private int _gettime = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gettime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gettime
    {
      get { return _gettime; }
      set { _gettime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
