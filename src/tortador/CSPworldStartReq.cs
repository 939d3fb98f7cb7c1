/*
 * Carries three ints: mapID at tag 1, friendRid at tag 2 and guidemysticfriend at tag 3. Each is
 * encoded as a plain varint and omitted when 0. With all three at 0, the message encodes to no
 * bytes.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPworldStartReq")]
  public partial class CSPworldStartReq : global::ProtoBuf.IExtensible
  {
    public CSPworldStartReq() {}

    private int _mapID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    /// <summary>
    /// Uses the same tag 2 as friendRid in CSPworldQuitReq, though each message numbers its fields
    /// on its own.
    /// </summary>
    private int _friendRid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"friendRid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int friendRid
    {
      get { return _friendRid; }
      set { _friendRid = value; }
    }
    /// <summary>
    /// Tag 3 gives a one-byte key of (3 &lt;&lt; 3) | 0 = 24, followed by the varint value.
    /// </summary>
    private int _guidemysticfriend = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guidemysticfriend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guidemysticfriend
    {
      get { return _guidemysticfriend; }
      set { _guidemysticfriend = value; }
    }
    /// <summary>
    /// Keeps unknown fields so that re-serializing preserves them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
