/*
 * Protobuf-net message carrying two booleans, is_diamond in field 1 and is_orange in field 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEscortRefreshQuality")]
  public partial class CSEscortRefreshQuality : global::ProtoBuf.IExtensible
  {
    public CSEscortRefreshQuality() {}

    private bool _is_diamond = default(bool);
    /// <summary>
    /// A bool is sent as varint 0 or 1; false is the default and is not written, so true alone
    /// yields 08 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_diamond
    {
      get { return _is_diamond; }
      set { _is_diamond = value; }
    }
    private bool _is_orange = default(bool);
    /// <summary>
    /// Independent of is_diamond; with both true the bytes are 08 01 10 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_orange", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_orange
    {
      get { return _is_orange; }
      set { _is_orange = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
