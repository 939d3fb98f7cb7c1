/*
 * Holds aid, zid, a url string and a sendFlag integer as a protobuf-net message under tags 1 to 4.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuestionnaireInfo")]
  public partial class QuestionnaireInfo : global::ProtoBuf.IExtensible
  {
    public QuestionnaireInfo() {}

    private int _aid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int aid
    {
      get { return _aid; }
      set { _aid = value; }
    }
    private int _zid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zid
    {
      get { return _zid; }
      set { _zid = value; }
    }
    /// <summary>
    /// The url starts as null and is neither written nor filled when absent, so a decoded message
    /// may return null here; when present it is sent as UTF-8 bytes after a length prefix.
    /// </summary>
    private string _url = default(string);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"url", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string url
    {
      get { return _url; }
      set { _url = value; }
    }
    /// <summary>
    /// sendFlag is an int varint rather than a bool, so values other than 0 and 1 survive a round
    /// trip.
    /// </summary>
    private int _sendFlag = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sendFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sendFlag
    {
      get { return _sendFlag; }
      set { _sendFlag = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
