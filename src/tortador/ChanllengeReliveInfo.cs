/*
 * Protobuf-net message with an integer type under tag 1 and a float php under tag 2, plus an
 * extension store for unknown tags.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChanllengeReliveInfo")]
  public partial class ChanllengeReliveInfo : global::ProtoBuf.IExtensible
  {
    public ChanllengeReliveInfo() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// FixedSize makes php a 4-byte fixed32 field, so 0.5f and 1000f alike cost one tag byte plus
    /// four bytes.
    /// </summary>
    private float _php = default(float);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"php", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float php
    {
      get { return _php; }
      set { _php = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
