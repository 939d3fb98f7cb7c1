/*
 * Protobuf message with a single integer purpose in field 1; its property only stores and returns
 * the backing field.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTeamAutoMatchingReq")]
  public partial class CSTeamAutoMatchingReq : global::ProtoBuf.IExtensible
  {
    public CSTeamAutoMatchingReq() {}

    /// <summary>
    /// No set of allowed values is checked here; 0 is the default and is not written.
    /// </summary>
    private int _purpose = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"purpose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int purpose
    {
      get { return _purpose; }
      set { _purpose = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
