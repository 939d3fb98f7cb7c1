namespace zenrelin
{
  /// <summary>
  /// The immune mark of a damage popup (DamagePopup.misImmune): 1 physical immune, 2 magic immune,
  /// 3 immune (the invincible mark).
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ResPopupNum")]
  public enum ResPopupNum
  {
    [global::ProtoBuf.ProtoEnum(Name=@"Normal", Value=1)]
    Normal = 1,

    [global::ProtoBuf.ProtoEnum(Name=@"Normal2", Value=2)]
    Normal2 = 2,

    [global::ProtoBuf.ProtoEnum(Name=@"Invincible", Value=3)]
    Invincible = 3,
  }
}
