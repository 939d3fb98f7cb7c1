/*
 * Carries chapterID at tag 1 and difficultID at tag 2, both ints encoded as plain varints. A field
 * holding 0 is left out.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPworldGetrewardReq")]
  public partial class CSPworldGetrewardReq : global::ProtoBuf.IExtensible
  {
    public CSPworldGetrewardReq() {}

    /// <summary>
    /// A chapterID of 1 encodes as bytes 0x08 0x01, where the key is (1 &lt;&lt; 3) | 0 = 8
    /// followed by the value.
    /// </summary>
    private int _chapterID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chapterID
    {
      get { return _chapterID; }
      set { _chapterID = value; }
    }
    private int _difficultID = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"difficultID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int difficultID
    {
      get { return _difficultID; }
      set { _difficultID = value; }
    }
    /// <summary>
    /// Holds unknown fields from reading so that writing again keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
