/*
 * Carries a movement snapshot as a protobuf-net message: dir, isSafe and state integers plus six
 * floats for x, y, z, speed, speedbonus and dy. Floats are written as four fixed bytes each and
 * integers as varints, and fields equal to zero are left out. Its tags differ from Position, where
 * x is tag 1 while here x is tag 2, so bytes written for one type do not decode correctly as the
 * other.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Possition")]
  public partial class Possition : global::ProtoBuf.IExtensible
  {
    public Possition() {}

    private int _dir = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dir
    {
      get { return _dir; }
      set { _dir = value; }
    }
    /// <summary>
    /// Coordinates sit at tags 2 to 4 after dir, each a fixed four-byte float, so three nonzero
    /// coordinates cost fifteen bytes including their keys.
    /// </summary>
    private float _x = default(float);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float x
    {
      get { return _x; }
      set { _x = value; }
    }
    private float _y = default(float);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float y
    {
      get { return _y; }
      set { _y = value; }
    }
    private float _z = default(float);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float z
    {
      get { return _z; }
      set { _z = value; }
    }
    /// <summary>
    /// isSafe is an int, not a bool, so any integer value round-trips; it is encoded as a varint.
    /// </summary>
    private int _isSafe = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isSafe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isSafe
    {
      get { return _isSafe; }
      set { _isSafe = value; }
    }
    private float _speed = default(float);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    private int _state = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private float _speedbonus = default(float);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"speedbonus", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float speedbonus
    {
      get { return _speedbonus; }
      set { _speedbonus = value; }
    }
    private float _dy = default(float);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"dy", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float dy
    {
      get { return _dy; }
      set { _dy = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
