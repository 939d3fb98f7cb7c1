/*
 * Message pairing a list of dst_rid longs with one NoticeClient info submessage.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSNoticeClient")]
  public partial class CSNoticeClient : global::ProtoBuf.IExtensible
  {
    public CSNoticeClient() {}

    /// <summary>
    /// Readonly list filled by Add. Each long is written with its own tag 1 since the field is not
    /// packed, and decoding appends into this same instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _dst_rid = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(1, Name=@"dst_rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> dst_rid
    {
      get { return _dst_rid; }
    }
    /// <summary>
    /// Null until set. While null, tag 2 is left out, and a decoded message without it keeps info
    /// null, so readers must check before use.
    /// </summary>
    private global::tortador.NoticeClient _info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.NoticeClient info
    {
      get { return _info; }
      set { _info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
