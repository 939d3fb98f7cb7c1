/*
 * Carries type at tag 1 and friendRid at tag 2 as plain-varint ints. A zero value is not written.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPworldQuitReq")]
  public partial class CSPworldQuitReq : global::ProtoBuf.IExtensible
  {
    public CSPworldQuitReq() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Left at 0, this field is absent from the bytes. Setting it to any non-zero value adds a
    /// tag-2 entry.
    /// </summary>
    private int _friendRid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"friendRid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int friendRid
    {
      get { return _friendRid; }
      set { _friendRid = value; }
    }
    /// <summary>
    /// Keeps unrecognized fields so they are re-emitted on the next write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
