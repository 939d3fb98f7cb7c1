/*
 * Request message with one integer, pass, on tag 1. Despite the yes/no sense of the name it is an
 * int, so any value can be sent, and an unset value reads as zero.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSAreaTeamPworldTrigger")]
  public partial class CSAreaTeamPworldTrigger : global::ProtoBuf.IExtensible
  {
    public CSAreaTeamPworldTrigger() {}

    private int _pass = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pass
    {
      get { return _pass; }
      set { _pass = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
