/*
 * Protobuf message pairing an integer purpose (field 1) with a bool crossZone (field 2); both
 * properties are plain wrappers over backing fields.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTeamSampleInfo")]
  public partial class CSTeamSampleInfo : global::ProtoBuf.IExtensible
  {
    public CSTeamSampleInfo() {}

    private int _purpose = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"purpose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int purpose
    {
      get { return _purpose; }
      set { _purpose = value; }
    }
    /// <summary>
    /// Written as a varint 0 or 1; false is the default and is omitted, so an absent crossZone
    /// reads as false.
    /// </summary>
    private bool _crossZone = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"crossZone", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool crossZone
    {
      get { return _crossZone; }
      set { _crossZone = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
