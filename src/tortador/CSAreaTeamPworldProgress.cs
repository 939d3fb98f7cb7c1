/*
 * Request message reporting one integer, progress, on protobuf tag 1 as a varint. It starts at
 * zero, so zero and absent decode alike, and no range is enforced here.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSAreaTeamPworldProgress")]
  public partial class CSAreaTeamPworldProgress : global::ProtoBuf.IExtensible
  {
    public CSAreaTeamPworldProgress() {}

    private int _progress = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int progress
    {
      get { return _progress; }
      set { _progress = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
