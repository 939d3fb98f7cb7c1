namespace zenrelin
{
  /// <summary>
  /// The package table. The code reads only its PackType, the kinds of package items (ResItem.type) the
  /// price-bag window shows.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPackageList")]
  public partial class ResPackageList : global::ProtoBuf.IExtensible
  {
    public ResPackageList() {}

    [global::ProtoBuf.ProtoContract(Name=@"PackType")]
    public enum PackType
    {
      /// <summary>A price bag (item kind 11, which the pack window opens in the price-bag window).</summary>
      [global::ProtoBuf.ProtoEnum(Name=@"PT_PriceBag", Value=11)]
      PT_PriceBag = 11,

      /// <summary>A price bag that can be opened only for a time after it was got (item kind 19: the award
      /// packs, told apart by their get time, which the pack window opens in the price-bag window).</summary>
      [global::ProtoBuf.ProtoEnum(Name=@"PT_LevelTimeLimit", Value=19)]
      PT_LevelTimeLimit = 19,
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
