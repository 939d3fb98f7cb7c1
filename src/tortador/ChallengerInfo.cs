/*
 * Protobuf-net message pairing an integer avatar (tag 1) with a name string (tag 2). Unknown tags
 * read from the stream are kept in the extension store.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChallengerInfo")]
  public partial class ChallengerInfo : global::ProtoBuf.IExtensible
  {
    public ChallengerInfo() {}

    private int _avatar = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    /// <summary>
    /// Initialized to the empty string, so a fresh instance, or a decoded one without tag 2,
    /// returns an empty name rather than null.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
