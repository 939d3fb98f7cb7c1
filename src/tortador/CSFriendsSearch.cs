/*
 * Protobuf-net message with one string name in field 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSFriendsSearch")]
  public partial class CSFriendsSearch : global::ProtoBuf.IExtensible
  {
    public CSFriendsSearch() {}

    private string _name = default(string);
    /// <summary>
    /// Written as tag 0x0A, a length varint and the UTF-8 bytes, so "ab" becomes 0A 02 61 62; null,
    /// the default, is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
