/*
 * Protobuf-net message carrying one repeated field, a list of ActivityCD messages at field 1. The
 * list is allocated with the object and filled in place because the property has no setter.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCActivityGetCDtimeRsp")]
  public partial class SCActivityGetCDtimeRsp : global::ProtoBuf.IExtensible
  {
    public SCActivityGetCDtimeRsp() {}

    private readonly global::System.Collections.Generic.List<global::tortador.ActivityCD> _CDTimes = new global::System.Collections.Generic.List<global::tortador.ActivityCD>();
    [global::ProtoBuf.ProtoMember(1, Name=@"CDTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.ActivityCD> CDTimes
    {
      get { return _CDTimes; }
    }
    /// <summary>
    /// Keeps unknown fields so they survive a read-then-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
