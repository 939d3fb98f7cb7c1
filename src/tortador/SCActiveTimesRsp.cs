/*
 * Protobuf-net message holding two repeated fields: a list of ints at field 1 and a list of
 * activeTimesItem messages at field 2. Both lists are created with the object and exposed without
 * setters. Deserialization fills the existing instances, and callers change them in place.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCActiveTimesRsp")]
  public partial class SCActiveTimesRsp : global::ProtoBuf.IExtensible
  {
    public SCActiveTimesRsp() {}

    /// <summary>
    /// Readonly, so this list instance is fixed for the object's life. Each element is written as
    /// its own field-1 entry, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _hasRecReward = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"hasRecReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> hasRecReward
    {
      get { return _hasRecReward; }
    }
    private readonly global::System.Collections.Generic.List<global::tortador.activeTimesItem> _activeTimes = new global::System.Collections.Generic.List<global::tortador.activeTimesItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"activeTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.activeTimesItem> activeTimes
    {
      get { return _activeTimes; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
