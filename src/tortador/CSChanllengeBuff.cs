/*
 * Carries an add flag and a list of BuffInfo sub-messages under tags 1 and 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChanllengeBuff")]
  public partial class CSChanllengeBuff : global::ProtoBuf.IExtensible
  {
    public CSChanllengeBuff() {}

    /// <summary>
    /// False is the default and is not written, so only a true add reaches the wire.
    /// </summary>
    private bool _add = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool add
    {
      get { return _add; }
      set { _add = value; }
    }
    /// <summary>
    /// The list has no setter and is filled with Add. Each BuffInfo is its own length-prefixed
    /// entry, and decoding appends to whatever the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.BuffInfo> _buff = new global::System.Collections.Generic.List<global::tortador.BuffInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.BuffInfo> buff
    {
      get { return _buff; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
