/*
 * Sends three integers, hp, score and kills, as fields 1 to 3 of a protobuf message; each property
 * wraps a private field with no checks, so any int value, negative included, is accepted.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTWorldSync")]
  public partial class CSTWorldSync : global::ProtoBuf.IExtensible
  {
    public CSTWorldSync() {}

    /// <summary>
    /// With TwosComplement a negative int such as -1 is written as a ten-byte varint, while 0 is
    /// left out of the stream entirely.
    /// </summary>
    private int _hp = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private int _kills = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"kills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kills
    {
      get { return _kills; }
      set { _kills = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
