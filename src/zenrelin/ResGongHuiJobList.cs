/*
 * Holds the guild job table as one protobuf-net contract whose only data is a list of
 * ResGongHuiJob rows.
 */
namespace zenrelin
{
  /// <summary>
  /// The ResGongHuiJob table: one ResGongHuiJob per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGongHuiJobList")]
  public partial class ResGongHuiJobList : global::ProtoBuf.IExtensible
  {
    public ResGongHuiJobList() {}

    /// <summary>
    /// The list is get-only, so decoding appends rows in stream order. An empty table decodes to an
    /// empty list, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResGongHuiJob> _list = new global::System.Collections.Generic.List<ResGongHuiJob>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResGongHuiJob> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
