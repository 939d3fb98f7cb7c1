/*
 * Request message with an integer id on tag 1 and a bool isonekey on tag 2. Missing fields decode
 * to zero and false.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSArtifactRefiningReq")]
  public partial class CSArtifactRefiningReq : global::ProtoBuf.IExtensible
  {
    public CSArtifactRefiningReq() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// The bool travels as a varint 0 or 1; false is both the default and what an absent field
    /// reads as.
    /// </summary>
    private bool _isonekey = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isonekey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isonekey
    {
      get { return _isonekey; }
      set { _isonekey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
