/*
 * A header message with a CS_CMD value at tag 1, sent as the enum's integer as a varint, and an
 * int seq at tag 2. A field left at the enum's zero value, or a seq of 0, is omitted.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPackageHead")]
  public partial class CSPackageHead : global::ProtoBuf.IExtensible
  {
    public CSPackageHead() {}

    private global::tortador.CS_CMD _cmd = default(global::tortador.CS_CMD);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::tortador.CS_CMD cmd
    {
      get { return _cmd; }
      set { _cmd = value; }
    }
    /// <summary>
    /// Encoded as a plain varint rather than zigzag, so a negative seq takes ten bytes on the wire.
    /// </summary>
    private int _seq = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
