/*
 * Carries one int, step, at tag 1 as a plain varint. A step of 0 is the default and is omitted.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRoleLoginStep")]
  public partial class CSRoleLoginStep : global::ProtoBuf.IExtensible
  {
    public CSRoleLoginStep() {}

    /// <summary>
    /// A step of 3 encodes as 0x08 0x03.
    /// </summary>
    private int _step = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int step
    {
      get { return _step; }
      set { _step = value; }
    }
    /// <summary>
    /// Keeps unknown fields for a later write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
