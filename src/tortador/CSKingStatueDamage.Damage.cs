namespace tortador
{
  /// <summary>
  /// Damage the local player did to a king statue since the last report (CBattleFieldData).
  /// </summary>
  public partial class CSKingStatueDamage
  {
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private long _damage = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long damage
    {
      get { return _damage; }
      set { _damage = value; }
    }
  }
}
