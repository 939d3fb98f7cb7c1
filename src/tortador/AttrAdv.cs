/*
 * Holds nine optional int fields, tagged 1 through 9 in declaration order: an id, a score and
 * seven attribute values from hp to dodge. No field has a DefaultValue attribute, but under
 * protobuf-net's default model zeros are still left off the wire, and an absent tag reads back as
 * 0.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttrAdv")]
  public partial class AttrAdv : global::ProtoBuf.IExtensible
  {
    public AttrAdv() {}

    /// <summary>
    /// The tag numbers, not the declared order, tie each value to the wire. Moving attradv_crit
    /// above attradv_defense changes nothing, but renumbering it from 7 to 5 would make old data
    /// fill the wrong field.
    /// </summary>
    private int _attradv_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attradv_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attradv_id
    {
      get { return _attradv_id; }
      set { _attradv_id = value; }
    }
    private int _attradv_score = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attradv_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attradv_score
    {
      get { return _attradv_score; }
      set { _attradv_score = value; }
    }
    /// <summary>
    /// Each stat is an int rather than a long, so it holds values only up to 2,147,483,647; unlike
    /// boss hit points in AttackMap, a larger value cannot be carried here.
    /// </summary>
    private int _attradv_hp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attradv_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attradv_hp
    {
      get { return _attradv_hp; }
      set { _attradv_hp = value; }
    }
    private int _attradv_attack = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"attradv_attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attradv_attack
    {
      get { return _attradv_attack; }
      set { _attradv_attack = value; }
    }
    private int _attradv_defense = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"attradv_defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attradv_defense
    {
      get { return _attradv_defense; }
      set { _attradv_defense = value; }
    }
    private int _attradv_magicDefense = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"attradv_magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attradv_magicDefense
    {
      get { return _attradv_magicDefense; }
      set { _attradv_magicDefense = value; }
    }
    private int _attradv_crit = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"attradv_crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attradv_crit
    {
      get { return _attradv_crit; }
      set { _attradv_crit = value; }
    }
    private int _attradv_hit = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"attradv_hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attradv_hit
    {
      get { return _attradv_hit; }
      set { _attradv_hit = value; }
    }
    private int _attradv_dodge = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"attradv_dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attradv_dodge
    {
      get { return _attradv_dodge; }
      set { _attradv_dodge = value; }
    }
    /// <summary>
    /// As in every message in this namespace, unknown tags land in this lazily created extension
    /// object and are written back on save.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
