/*
 * Pairs an int tid with a list of int cids under tags 1 and 2 of a protobuf-net message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCardChangeTeamMember")]
  public partial class CSCardChangeTeamMember : global::ProtoBuf.IExtensible
  {
    public CSCardChangeTeamMember() {}

    private int _tid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    /// <summary>
    /// cids has no setter, so callers Add to it. It is not packed, so each int is written with its
    /// own tag. Duplicates and order are kept as added, and an empty list leaves tag 2 off the
    /// wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _cids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"cids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> cids
    {
      get { return _cids; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
