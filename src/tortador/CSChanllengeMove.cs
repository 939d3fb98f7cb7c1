/*
 * Carries an int pet_id and a Possition sub-message posNow under tags 1 and 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChanllengeMove")]
  public partial class CSChanllengeMove : global::ProtoBuf.IExtensible
  {
    public CSChanllengeMove() {}

    private int _pet_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    /// <summary>
    /// posNow starts null, and a null value is not written. When set, it is encoded as a
    /// length-prefixed nested message. An absent field leaves it null on read, so readers must
    /// check for null.
    /// </summary>
    private global::tortador.Possition _posNow = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"posNow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.Possition posNow
    {
      get { return _posNow; }
      set { _posNow = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
