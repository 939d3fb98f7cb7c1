/*
 * Protobuf message of per-user values: int counters such as dayFeat, feat, donate and mail, three
 * bool flags, an int peerage and a long immigrate_cd, numbered 1 to 10. protobuf-net writes only
 * the members that differ from their declared default of 0 or false. So a fresh User serializes to
 * nothing, and reading an empty buffer gives back all defaults.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"User")]
  public partial class User : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// dayFeat (field 1) and feat (field 4) are stored independently. Nothing here sums or compares
    /// them.
    /// </summary>
    private int _dayFeat = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dayFeat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dayFeat
    {
      get { return _dayFeat; }
      set { _dayFeat = value; }
    }

    /// <summary>
    /// Varint ints. A negative value is legal but costs ten bytes.
    /// </summary>
    private int _feat_source = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"feat_source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int feat_source
    {
      get { return _feat_source; }
      set { _feat_source = value; }
    }

    private int _donate = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"donate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int donate
    {
      get { return _donate; }
      set { _donate = value; }
    }

    private int _feat = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"feat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int feat
    {
      get { return _feat; }
      set { _feat = value; }
    }

    /// <summary>
    /// Fields 5 to 7 are bools. Each is sent only when true, so absence on the wire means false.
    /// </summary>
    private bool _receive_king_throne = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"receive_king_throne", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool receive_king_throne
    {
      get { return _receive_king_throne; }
      set { _receive_king_throne = value; }
    }

    private bool _job_salary = default(bool);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"job_salary", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool job_salary
    {
      get { return _job_salary; }
      set { _job_salary = value; }
    }

    private bool _peerage_salary = default(bool);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"peerage_salary", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool peerage_salary
    {
      get { return _peerage_salary; }
      set { _peerage_salary = value; }
    }

    private int _peerage = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"peerage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int peerage
    {
      get { return _peerage; }
      set { _peerage = value; }
    }

    /// <summary>
    /// The only 64-bit member here. Assigning it to an int needs an explicit cast and can lose the
    /// high bits.
    /// </summary>
    private long _immigrate_cd = default(long);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"immigrate_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long immigrate_cd
    {
      get { return _immigrate_cd; }
      set { _immigrate_cd = value; }
    }

    private int _mail = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mail
    {
      get { return _mail; }
      set { _mail = value; }
    }

    /// <summary>
    /// Holds fields added by newer senders so they are written back unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
