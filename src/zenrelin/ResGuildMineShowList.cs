namespace zenrelin
{
  /// <summary>
  /// An entry of a guild level's mine display (ResGuild.mineshow).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuildMineShowList")]
  public partial class ResGuildMineShowList : global::ProtoBuf.IExtensible
  {
    public ResGuildMineShowList() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
