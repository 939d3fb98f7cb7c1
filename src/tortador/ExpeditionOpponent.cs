/*
 * Protobuf-net message that joins a full DetailInfo (tag 1) and an Opponent record (tag 2) with an
 * int rid (tag 3). Both nested parts are null until set or read, so readers must check them.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExpeditionOpponent")]
  public partial class ExpeditionOpponent : global::ProtoBuf.IExtensible
  {
    public ExpeditionOpponent() {}

    private global::tortador.DetailInfo _detailInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"detailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.DetailInfo detailInfo
    {
      get { return _detailInfo; }
      set { _detailInfo = value; }
    }
    private global::tortador.Opponent _basicInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"basicInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.Opponent basicInfo
    {
      get { return _basicInfo; }
      set { _basicInfo = value; }
    }
    /// <summary>
    /// rid here is a 32-bit int, while CountryViewKing and EscortCarInfo hold rid as long. A value
    /// outside the int range cannot be stored in this property.
    /// </summary>
    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
