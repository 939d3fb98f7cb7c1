/*
 * Wraps a single optional int, job, on tag 1 as a protobuf-net message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMineInfo")]
  public partial class GuildMineInfo : global::ProtoBuf.IExtensible
  {
    public GuildMineInfo() {}

    /// <summary>
    /// A job of zero is left off the wire and read back as zero, so zero and absent cannot be told
    /// apart.
    /// </summary>
    private int _job = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int job
    {
      get { return _job; }
      set { _job = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
