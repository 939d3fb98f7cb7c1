/*
 * Search request message carrying one name string under protobuf tag 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildSearchReq")]
  public partial class CSGuildSearchReq : global::ProtoBuf.IExtensible
  {
    public CSGuildSearchReq() {}

    /// <summary>
    /// Left null unless set. A null name is skipped when writing, and decoding a message without
    /// tag 1 leaves it null rather than empty.
    /// </summary>
    private string _name = default(string);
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
