/*
 * Carries a long hp, a Possition pos and a list of ChanllengeReliveInfo entries under tags 1 to 3
 * of a protobuf-net message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChanllengeReady")]
  public partial class CSChanllengeReady : global::ProtoBuf.IExtensible
  {
    public CSChanllengeReady() {}

    private long _hp = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    /// <summary>
    /// pos is null until set. Null is skipped on write, and a message without tag 2 deserializes
    /// with pos still null.
    /// </summary>
    private global::tortador.Possition _pos = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.Possition pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// skill_relives cannot be replaced, only filled. Each entry is a separate length-prefixed
    /// sub-message, and deserializing onto an instance that already has entries appends the new
    /// ones after them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.ChanllengeReliveInfo> _skill_relives = new global::System.Collections.Generic.List<global::tortador.ChanllengeReliveInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"skill_relives", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.ChanllengeReliveInfo> skill_relives
    {
      get { return _skill_relives; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
