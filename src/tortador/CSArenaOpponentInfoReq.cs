/*
 * Request message with three integers: rid on tag 1, type on tag 2 and zid on tag 3. All are
 * varints that default to zero when not present.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSArenaOpponentInfoReq")]
  public partial class CSArenaOpponentInfoReq : global::ProtoBuf.IExtensible
  {
    public CSArenaOpponentInfoReq() {}

    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// zid uses tag 3. Changing that number, rather than the property name, is what would break
    /// compatibility with the other side.
    /// </summary>
    private int _zid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zid
    {
      get { return _zid; }
      set { _zid = value; }
    }
    /// <summary>
    /// Keeps fields this contract does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
