/*
 * Groups a city id and its schedule value with the list of AttackMap entries belonging to it, as
 * one protobuf-net message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttackCity")]
  public partial class AttackCity : global::ProtoBuf.IExtensible
  {
    public AttackCity() {}

    private int _cityID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cityID
    {
      get { return _cityID; }
      set { _cityID = value; }
    }
    private int _city_schedule = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"city_schedule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int city_schedule
    {
      get { return _city_schedule; }
      set { _city_schedule = value; }
    }
    /// <summary>
    /// Readonly with no setter: protobuf-net appends each repeated tag-3 element to this same list
    /// on read. Callers can clear it or add to it but cannot replace it, and it is never null, so a
    /// city with no maps reads back as an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.AttackMap> _maps = new global::System.Collections.Generic.List<global::tortador.AttackMap>();
    [global::ProtoBuf.ProtoMember(3, Name=@"maps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.AttackMap> maps
    {
      get { return _maps; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
