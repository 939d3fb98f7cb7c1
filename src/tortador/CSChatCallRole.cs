/*
 * Carries an area_id, a countrymapID, a Position sub-message and a type under tags 1 to 4. The
 * nested pos is the only reference-typed field.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChatCallRole")]
  public partial class CSChatCallRole : global::ProtoBuf.IExtensible
  {
    public CSChatCallRole() {}

    private int _area_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int area_id
    {
      get { return _area_id; }
      set { _area_id = value; }
    }
    private int _countrymapID = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"countrymapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int countrymapID
    {
      get { return _countrymapID; }
      set { _countrymapID = value; }
    }
    /// <summary>
    /// pos uses the Position type, not the Possition type used by the challenge messages, so the
    /// two are not interchangeable. It is null by default and is not written while null.
    /// </summary>
    private global::tortador.Position _pos = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.Position pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// A type of 0 is omitted like the other int fields, and an absent type reads back as 0.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
