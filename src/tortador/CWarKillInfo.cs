/*
 * Protobuf message of an integer country (field 1), a string name (field 2) and an integer num
 * (field 3), each a plain property over its own private field.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CWarKillInfo")]
  public partial class CWarKillInfo : global::ProtoBuf.IExtensible
  {
    public CWarKillInfo() {}

    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }
    /// <summary>
    /// name goes out as length-prefixed UTF-8; a null name is skipped on write and reads back as
    /// null.
    /// </summary>
    private string _name = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// num accepts any int; 0 is its default and is not written.
    /// </summary>
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
