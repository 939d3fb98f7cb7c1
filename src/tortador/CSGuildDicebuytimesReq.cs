/*
 * Protobuf-net request message with one optional int, times, as field 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildDicebuytimesReq")]
  public partial class CSGuildDicebuytimesReq : global::ProtoBuf.IExtensible
  {
    public CSGuildDicebuytimesReq() {}

    private int _times = default(int);
    /// <summary>
    /// times = 10 encodes as 08 0A, 0 sends nothing, and a negative times would expand to ten
    /// varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
