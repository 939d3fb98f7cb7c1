/*
 * A two-int message with level at tag 1 and space_id at tag 2. Both are plain varints and are
 * omitted when 0.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPhalanxSpaceUpReq")]
  public partial class CSPhalanxSpaceUpReq : global::ProtoBuf.IExtensible
  {
    public CSPhalanxSpaceUpReq() {}

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// The tag number, not the property name, identifies the field on the wire. Renumbering 2 would
    /// break peers that still read space_id at tag 2.
    /// </summary>
    private int _space_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"space_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int space_id
    {
      get { return _space_id; }
      set { _space_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
