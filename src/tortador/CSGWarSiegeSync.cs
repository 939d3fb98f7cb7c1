/*
 * Protobuf-net message with a single optional int field, harm, as field 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGWarSiegeSync")]
  public partial class CSGWarSiegeSync : global::ProtoBuf.IExtensible
  {
    public CSGWarSiegeSync() {}

    private int _harm = default(int);
    /// <summary>
    /// Written as key 0x08 plus a varint; 0 is omitted, and a negative harm takes ten bytes because
    /// no zigzag encoding is used.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"harm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int harm
    {
      get { return _harm; }
      set { _harm = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
