/*
 * Protobuf message of two integers, action in field 1 and pworld_id in field 2, each exposed as a
 * plain get/set property.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTeamPworldAskReactReq")]
  public partial class CSTeamPworldAskReactReq : global::ProtoBuf.IExtensible
  {
    public CSTeamPworldAskReactReq() {}

    /// <summary>
    /// Field numbers, not declaration order, decide wire identity, so renumbering action or
    /// pworld_id would break exchange with peers that use these numbers; 0 in either is omitted.
    /// </summary>
    private int _action = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _pworld_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pworld_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
