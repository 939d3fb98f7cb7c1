/*
 * Protobuf-net request message with four optional ints, mapID, boss_hp, type and used_time, an
 * optional string md5, and a repeated int list killMonsterIDs, as fields 1 to 6.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildPworldFinishReq")]
  public partial class CSGuildPworldFinishReq : global::ProtoBuf.IExtensible
  {
    public CSGuildPworldFinishReq() {}

    private int _mapID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    private int _boss_hp = default(int);
    /// <summary>
    /// Key 0x10; boss_hp = 0 is not written, so the reader cannot tell it from a missing value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int boss_hp
    {
      get { return _boss_hp; }
      set { _boss_hp = value; }
    }
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private string _md5 = default(string);
    /// <summary>
    /// Key 0x22, then a byte length and UTF-8 bytes; the default null is skipped rather than sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"md5", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string md5
    {
      get { return _md5; }
      set { _md5 = value; }
    }
    private int _used_time = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"used_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int used_time
    {
      get { return _used_time; }
      set { _used_time = value; }
    }
    /// <summary>
    /// Readonly and created with the instance, so the list is never null; protobuf-net adds decoded
    /// items to it, so deserializing into a filled instance appends.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _killMonsterIDs = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Without IsPacked each element gets its own key 0x30, so [3, 7] encodes as 30 03 30 07 in
    /// list order; an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"killMonsterIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> killMonsterIDs
    {
      get { return _killMonsterIDs; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
