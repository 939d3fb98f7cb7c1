/*
 * Request message with an integer avatar_type on tag 1 and two bools, use_diamond on tag 2 and
 * one_key on tag 3. Each starts at its zero value and keeps it when absent.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSAvatarStrengthReq")]
  public partial class CSAvatarStrengthReq : global::ProtoBuf.IExtensible
  {
    public CSAvatarStrengthReq() {}

    private int _avatar_type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int avatar_type
    {
      get { return _avatar_type; }
      set { _avatar_type = value; }
    }
    private bool _use_diamond = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"use_diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool use_diamond
    {
      get { return _use_diamond; }
      set { _use_diamond = value; }
    }
    /// <summary>
    /// one_key is independent of use_diamond. Both flags can be sent together, and nothing in this
    /// class rejects any combination.
    /// </summary>
    private bool _one_key = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"one_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool one_key
    {
      get { return _one_key; }
      set { _one_key = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
