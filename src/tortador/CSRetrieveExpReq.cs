/*
 * Carries an int type at tag 1 and two bools, is_free at tag 2 and is_all at tag 3. The int is a
 * plain varint omitted at 0. Each bool is a varint 1 when true and is omitted when false.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRetrieveExpReq")]
  public partial class CSRetrieveExpReq : global::ProtoBuf.IExtensible
  {
    public CSRetrieveExpReq() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// With type 1, is_free true and is_all false, the encoding is 0x08 0x01 0x10 0x01, and is_all
    /// adds nothing.
    /// </summary>
    private bool _is_free = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_free", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_free
    {
      get { return _is_free; }
      set { _is_free = value; }
    }
    private bool _is_all = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_all", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_all
    {
      get { return _is_all; }
      set { _is_all = value; }
    }
    /// <summary>
    /// Keeps unknown fields for the next write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
