/*
 * Carries a type, a text msg, voice bytes and two voice ints under tags 1 to 5. It has the same
 * fields as CSChatPrivateReq minus rid, so from tag 3 on, its tags are shifted down by one
 * relative to that message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChatSocialdReq")]
  public partial class CSChatSocialdReq : global::ProtoBuf.IExtensible
  {
    public CSChatSocialdReq() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private string _msg = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    /// <summary>
    /// Tag 3 here is voice, whereas tag 3 in CSChatPrivateReq is rid, so bytes of one message must
    /// not be read as the other.
    /// </summary>
    private byte[] _voice = default(byte[]);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] voice
    {
      get { return _voice; }
      set { _voice = value; }
    }
    private int _voice_time = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"voice_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int voice_time
    {
      get { return _voice_time; }
      set { _voice_time = value; }
    }
    /// <summary>
    /// voice_length and voice_time are plain ints, and a 0 in either is left off the wire.
    /// </summary>
    private int _voice_length = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"voice_length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int voice_length
    {
      get { return _voice_length; }
      set { _voice_length = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
