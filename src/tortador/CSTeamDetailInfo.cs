/*
 * Carries one integer, tid, as field 1 of a protobuf message, through a get/set property over a
 * private field.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTeamDetailInfo")]
  public partial class CSTeamDetailInfo : global::ProtoBuf.IExtensible
  {
    public CSTeamDetailInfo() {}

    /// <summary>
    /// A tid of 0 is skipped when writing and reads back as 0.
    /// </summary>
    private int _tid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
