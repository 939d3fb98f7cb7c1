/*
 * Protobuf-net message with two strings, cmd in field 1 and args in field 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGMExecute")]
  public partial class CSGMExecute : global::ProtoBuf.IExtensible
  {
    public CSGMExecute() {}

    private string _cmd = default(string);
    /// <summary>
    /// Length-delimited UTF-8 under tag 0x0A; left null, the field is skipped and the reader gets
    /// null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string cmd
    {
      get { return _cmd; }
      set { _cmd = value; }
    }
    private string _args = default(string);
    /// <summary>
    /// Independent of cmd and written under tag 0x12, so args may be sent without cmd or vice
    /// versa.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"args", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string args
    {
      get { return _args; }
      set { _args = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
