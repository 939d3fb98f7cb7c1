/*
 * Packs six values into a protobuf message: integers action, purpose, tid, target_zid and
 * auto_join, and a long target_id, at field numbers 1 to 6. Every property is a plain wrapper with
 * no validation, and any field left at 0 is omitted on the wire, so the receiver sees 0 for both
 * unset and zero values.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSTeamManageReq")]
  public partial class CSTeamManageReq : global::ProtoBuf.IExtensible
  {
    public CSTeamManageReq() {}

    private int _action = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _purpose = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"purpose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int purpose
    {
      get { return _purpose; }
      set { _purpose = value; }
    }
    /// <summary>
    /// The only 64-bit field here; it is written as a varint of up to ten bytes, so values beyond
    /// the int range keep their full value.
    /// </summary>
    private long _target_id = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }
    private int _tid = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    private int _target_zid = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"target_zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_zid
    {
      get { return _target_zid; }
      set { _target_zid = value; }
    }
    /// <summary>
    /// auto_join is an int, not a bool, so values other than 0 and 1 pass through unchanged.
    /// </summary>
    private int _auto_join = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"auto_join", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int auto_join
    {
      get { return _auto_join; }
      set { _auto_join = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
