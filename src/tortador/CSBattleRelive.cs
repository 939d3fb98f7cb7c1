/*
 * Carries two int values, type and invisible, under tags 1 and 2 of a protobuf-net message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBattleRelive")]
  public partial class CSBattleRelive : global::ProtoBuf.IExtensible
  {
    public CSBattleRelive() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// invisible is an int, not a bool, so any int value can be sent. A 0 is omitted on write and
    /// reads back as 0 when absent.
    /// </summary>
    private int _invisible = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"invisible", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int invisible
    {
      get { return _invisible; }
      set { _invisible = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
