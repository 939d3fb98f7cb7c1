/*
 * Carries a string name at tag 1 and a bool isItem at tag 2. The string is length-prefixed UTF-8
 * and is omitted while null. The bool is a varint 1 when true and is omitted when false.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRenameReq")]
  public partial class CSRenameReq : global::ProtoBuf.IExtensible
  {
    public CSRenameReq() {}

    private string _name = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Setting isItem to true adds the two bytes 0x10 0x01. False adds nothing.
    /// </summary>
    private bool _isItem = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isItem
    {
      get { return _isItem; }
      set { _isItem = value; }
    }
    /// <summary>
    /// Stores unknown fields seen while reading.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
