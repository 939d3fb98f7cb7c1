/*
 * Carries a list of BattleStatus sub-messages under tag 1 of a protobuf-net message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBattleSetStatus")]
  public partial class CSBattleSetStatus : global::ProtoBuf.IExtensible
  {
    public CSBattleSetStatus() {}

    /// <summary>
    /// Each entry is written as its own length-prefixed sub-message with tag 1. Deserializing into
    /// an existing instance appends to the list rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.BattleStatus> _status = new global::System.Collections.Generic.List<global::tortador.BattleStatus>();
    [global::ProtoBuf.ProtoMember(1, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.BattleStatus> status
    {
      get { return _status; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
