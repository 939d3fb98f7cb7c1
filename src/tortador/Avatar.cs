/*
 * Pairs an avatar id (tag 1) with a pos_lev value (tag 2) in a protobuf-net message of two
 * optional varint ints.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Avatar")]
  public partial class Avatar : global::ProtoBuf.IExtensible
  {
    public Avatar() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// When tag 1 is absent, id reads as 0 while pos_lev may still be set, so a zero id does not
    /// mean the message was empty.
    /// </summary>
    private int _pos_lev = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos_lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_lev
    {
      get { return _pos_lev; }
      set { _pos_lev = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
