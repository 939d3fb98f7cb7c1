/*
 * Protobuf-net message pairing a repeated integer list rids (field 1) with a single integer
 * respond (field 2).
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSFriendsInviteRespond")]
  public partial class CSFriendsInviteRespond : global::ProtoBuf.IExtensible
  {
    public CSFriendsInviteRespond() {}

    /// <summary>
    /// No setter and never null; packing is not enabled, so each id gets its own tag, e.g. [4, 9]
    /// is written as 08 04 08 09, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _rids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> rids
    {
      get { return _rids; }
    }
    private int _respond = default(int);
    /// <summary>
    /// respond = 0 is omitted and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"respond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int respond
    {
      get { return _respond; }
      set { _respond = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
