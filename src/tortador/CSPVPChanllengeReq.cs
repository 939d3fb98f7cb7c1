/*
 * A protobuf-net message with two integers, rid at tag 1 and zid at tag 2, each encoded as a plain
 * varint. A value of 0 matches the default and is left out of the encoded bytes.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPVPChanllengeReq")]
  public partial class CSPVPChanllengeReq : global::ProtoBuf.IExtensible
  {
    public CSPVPChanllengeReq() {}

    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private int _zid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zid
    {
      get { return _zid; }
      set { _zid = value; }
    }
    /// <summary>
    /// Keeps fields with unrecognized tags found while reading, so they are written back out if
    /// this object is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
