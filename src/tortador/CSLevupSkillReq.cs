/*
 * Request message with an id and a lev value, encoded by protobuf-net as varints under tags 1 and
 * 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLevupSkillReq")]
  public partial class CSLevupSkillReq : global::ProtoBuf.IExtensible
  {
    public CSLevupSkillReq() {}

    /// <summary>
    /// Tags 1 and 2 are the wire identity of these fields. Renaming the properties is harmless, but
    /// renumbering breaks decoding on the other side.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Left at 0 when tag 2 is absent on decode.
    /// </summary>
    private int _lev = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lev
    {
      get { return _lev; }
      set { _lev = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
