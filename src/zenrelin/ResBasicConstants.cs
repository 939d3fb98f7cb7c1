namespace zenrelin
{
  /// <summary>
  /// Ids of the constants table (ConstantsData.GetValue) that the code names.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ResBasicConstants")]
  public enum ResBasicConstants
  {
    /// <summary>Seconds an escort carriage waits when it changes zone.</summary>
    [global::ProtoBuf.ProtoEnum(Name=@"countryYabiaoChangeServerDelay", Value=81105)]
    countryYabiaoChangeServerDelay = 81105,
  }
}
