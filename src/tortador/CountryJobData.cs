/*
 * Protobuf-net message holding a job_salary flag under tag 1 and a job code under tag 2. Unknown
 * tags go to the extension store.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CountryJobData")]
  public partial class CountryJobData : global::ProtoBuf.IExtensible
  {
    public CountryJobData() {}

    /// <summary>
    /// A bool written as a varint 0 or 1. With no tag 1 in the stream it reads as false, the same
    /// as an explicit false. Code cannot tell whether the sender set it.
    /// </summary>
    private bool _job_salary = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"job_salary", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool job_salary
    {
      get { return _job_salary; }
      set { _job_salary = value; }
    }
    private int _job = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
