/*
 * Request message holding a single integer, mapID, on protobuf tag 1, encoded as a varint. A mapID
 * of zero and one that was never sent both decode to zero.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSActivityStartReq")]
  public partial class CSActivityStartReq : global::ProtoBuf.IExtensible
  {
    public CSActivityStartReq() {}

    private int _mapID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    /// <summary>
    /// Keeps undeclared fields so they round-trip unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
