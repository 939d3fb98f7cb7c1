/*
 * Carries status at tag 1 and type at tag 2, both ints sent as plain varints. Either one is
 * omitted when it equals 0.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPworldPauseReq")]
  public partial class CSPworldPauseReq : global::ProtoBuf.IExtensible
  {
    public CSPworldPauseReq() {}

    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Because 0 is never written, a receiver reads a missing type as 0 and cannot tell the two
    /// cases apart.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Stores unknown fields so a round trip does not drop them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
