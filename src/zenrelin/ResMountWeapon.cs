/*
 * Defines a placement row, made of a key plus three position and three rotation floats, and a list
 * wrapper for the table, all as protobuf-net contracts. The key class pairs a weapon set with a
 * mount id and overrides equality and hashing on those two values. As a result, two separately
 * built keys with equal values find the same entry in a Dictionary or HashSet. The floats sit in
 * EvalueFloat holders and are written as fixed four-byte values.
 */
namespace zenrelin
{
  /// <summary>
  /// Where a weapon set sits on a mount.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMountWeapon")]
  public partial class ResMountWeapon : global::ProtoBuf.IExtensible
  {
    public ResMountWeapon() {}

    /// <summary>
    /// _ID has no initializer, so a new row's key is null until it is set or read; reading
    /// ID.weaponSet on a fresh row throws NullReferenceException.
    /// </summary>
    private ResMountWeaponID _ID;
    /// <summary>
    /// ID is a class type, so the Default format writes it as a nested message, and its weaponSet
    /// and mountID travel inside tag 1 of the row.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ResMountWeaponID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    /// <summary>
    /// FixedSize writes each float as four little-endian bytes, so every coordinate costs the same
    /// whatever its value; because the member is required, 0f is still written.
    /// </summary>
    private EvalueFloat _Px = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Px", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Px
    {
      get { return _Px.m_value; }
      set { _Px.m_value = value; }
    }

    private EvalueFloat _Py = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Py", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Py
    {
      get { return _Py.m_value; }
      set { _Py.m_value = value; }
    }

    private EvalueFloat _Pz = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Pz", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Pz
    {
      get { return _Pz.m_value; }
      set { _Pz.m_value = value; }
    }

    /// <summary>
    /// Rx, Ry and Rz at tags 5 to 7 are stored as given, with no range check, so a value past a
    /// full turn is kept unchanged.
    /// </summary>
    private EvalueFloat _Rx = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Rx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Rx
    {
      get { return _Rx.m_value; }
      set { _Rx.m_value = value; }
    }

    private EvalueFloat _Ry = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Ry", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Ry
    {
      get { return _Ry.m_value; }
      set { _Ry.m_value = value; }
    }

    private EvalueFloat _Rz = new EvalueFloat(0f);
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Rz", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Rz
    {
      get { return _Rz.m_value; }
      set { _Rz.m_value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ResMountWeapon table: one ResMountWeapon per row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMountWeaponList")]
  public partial class ResMountWeaponList : global::ProtoBuf.IExtensible
  {
    public ResMountWeaponList() {}

    /// <summary>
    /// readonly list filled in place on read; rows keep their stream order, and duplicate keys are
    /// all kept because a list does no key checks.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResMountWeapon> _list = new global::System.Collections.Generic.List<ResMountWeapon>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResMountWeapon> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Key of the mount weapon table: the weapon set and the mount (0 for any mount).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMountWeaponID")]
  public partial class ResMountWeaponID : global::ProtoBuf.IExtensible
  {
    public ResMountWeaponID() {}

    /// <summary>
    /// Lookup constructor: new ResMountWeaponID(set, mount) equals any stored key with the same two
    /// values, thanks to the Equals and GetHashCode overrides below.
    /// </summary>
    public ResMountWeaponID(int weaponSet_, int mountID_)
    {
      weaponSet = weaponSet_;
      mountID = mountID_;
    }

    /// <summary>
    /// Both key parts start at 0 through their holders, so the parameterless constructor gives the
    /// key (0, 0).
    /// </summary>
    private EvalueInit _weaponSet = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"weaponSet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weaponSet
    {
      get { return _weaponSet.m_value; }
      set { _weaponSet.m_value = value; }
    }

    private EvalueInit _mountID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mountID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mountID
    {
      get { return _mountID.m_value; }
      set { _mountID.m_value = value; }
    }

    /// <summary>Equal keys (same values) find the same row.</summary>
    public override int GetHashCode()
    {
      // int.GetHashCode returns the int itself, so (5, 2) hashes to 5 ^ 62 = 59. Multiplying
      // mountID by 31 keeps swapped pairs apart: (2, 5) gives 2 ^ 155 = 153. In the default
      // unchecked context a large mountID wraps on overflow instead of throwing. The hash reads
      // the current values, so a key must not be changed while it sits in a hash table.
      return weaponSet.GetHashCode() ^ (mountID.GetHashCode() * 31);
    }

    public bool Equals(ResMountWeaponID obj)
    {
      // null gives false; otherwise both parts must match. The null test is a reference check
      // because the class defines no == operator.
      return (obj != null) && obj.weaponSet == weaponSet && obj.mountID == mountID;
    }

    public override bool Equals(object obj)
    {
      // as turns null or any other type into null, so such comparisons return false rather than
      // throw, which keeps this overload in step with the typed Equals.
      return Equals(obj as ResMountWeaponID);
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
