/*
 * Protobuf message holding one integer, pworld_id, as field 1; the property just reads and writes
 * its private field.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTeamPworldAskInfoReq")]
  public partial class CSTeamPworldAskInfoReq : global::ProtoBuf.IExtensible
  {
    public CSTeamPworldAskInfoReq() {}

    /// <summary>
    /// Sent as a varint; 0, the default, is not written, so an absent pworld_id reads as 0.
    /// </summary>
    private int _pworld_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pworld_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pworld_id
    {
      get { return _pworld_id; }
      set { _pworld_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
