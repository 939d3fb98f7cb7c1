/*
 * Carries an int id at tag 1 and two bools, onekeystreng at tag 2 and use_diamond at tag 3. The
 * int is a plain varint omitted at 0. Each bool is written as varint 1 only when true.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSShiPinStrengthReq")]
  public partial class CSShiPinStrengthReq : global::ProtoBuf.IExtensible
  {
    public CSShiPinStrengthReq() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// With id 5, onekeystreng true and use_diamond false, the bytes are 0x08 0x05 0x10 0x01, and
    /// use_diamond is absent.
    /// </summary>
    private bool _onekeystreng = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"onekeystreng", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool onekeystreng
    {
      get { return _onekeystreng; }
      set { _onekeystreng = value; }
    }
    /// <summary>
    /// Key (3 &lt;&lt; 3) | 0 = 24, so true encodes as 0x18 0x01.
    /// </summary>
    private bool _use_diamond = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"use_diamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool use_diamond
    {
      get { return _use_diamond; }
      set { _use_diamond = value; }
    }
    /// <summary>
    /// Keeps unknown fields for the next serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
