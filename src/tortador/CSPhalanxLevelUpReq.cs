/*
 * A single-field message that carries an int level at tag 1 as a plain varint. A level of 0 is not
 * written, so a reader cannot tell 0 from a missing field.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPhalanxLevelUpReq")]
  public partial class CSPhalanxLevelUpReq : global::ProtoBuf.IExtensible
  {
    public CSPhalanxLevelUpReq() {}

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Holds unknown fields met during reading so they survive a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
