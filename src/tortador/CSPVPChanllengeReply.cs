/*
 * Reply message with an accept int, a long rid and an int zid under tags 1 to 3.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPVPChanllengeReply")]
  public partial class CSPVPChanllengeReply : global::ProtoBuf.IExtensible
  {
    public CSPVPChanllengeReply() {}

    /// <summary>
    /// accept is an int rather than a bool, and this class defines no values for it. An absent tag
    /// decodes to 0.
    /// </summary>
    private int _accept = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"accept", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int accept
    {
      get { return _accept; }
      set { _accept = value; }
    }
    /// <summary>
    /// rid is a long here, so values beyond int range fit, unlike the int rid in
    /// CSGuildTransferReq. TwosComplement still makes negatives ten bytes.
    /// </summary>
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private int _zid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zid
    {
      get { return _zid; }
      set { _zid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
