/*
 * Carries type at tag 1 and action at tag 2, both ints encoded as plain varints. A field holding 0
 * is left out of the bytes.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRoleStatusChangeReq")]
  public partial class CSRoleStatusChangeReq : global::ProtoBuf.IExtensible
  {
    public CSRoleStatusChangeReq() {}

    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// An action of 1 is written as 0x10 0x01, where the key is (2 &lt;&lt; 3) | 0 = 16.
    /// </summary>
    private int _action = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int action
    {
      get { return _action; }
      set { _action = value; }
    }
    /// <summary>
    /// Stores unknown fields so a round trip keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
