/*
 * Protobuf-net message describing a country over thirteen tags: a string notice, eight ints, a
 * nested User, and three repeated lists of CountryJob, CountryJobInfo and CountryCommander.
 * Scalars declare defaults, so zero and empty values are not written. The nested user stays null
 * when absent. The lists are get-only and filled in place. Tag numbers, not property names,
 * identify each field on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCountryInfo")]
  public partial class SCCountryInfo : global::ProtoBuf.IExtensible
  {
    private string _notice = "";
    /// <summary>
    /// Tag 1 must stay 1; renumbering any ProtoMember breaks decoding of messages from peers that
    /// use the old numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string notice
    {
      get { return _notice; }
      set { _notice = value; }
    }

    private int _lastRewardTime = default(int);
    /// <summary>
    /// Zero equals the declared default, so a zero lastRewardTime is not sent and reads back as
    /// zero from the initializer. The same holds for every int member below.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastRewardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lastRewardTime
    {
      get { return _lastRewardTime; }
      set { _lastRewardTime = value; }
    }

    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }

    private int _tresury = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tresury", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tresury
    {
      get { return _tresury; }
      set { _tresury = value; }
    }

    private int _power = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }

    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }

    private User _user = null;
    /// <summary>
    /// A null user writes nothing, and when tag 7 is absent the field keeps its null initializer,
    /// so readers must check it before use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public User user
    {
      get { return _user; }
      set { _user = value; }
    }

    private global::System.Collections.Generic.List<tortador.CountryJob> _jobs = new global::System.Collections.Generic.List<tortador.CountryJob>();
    /// <summary>
    /// Each element is written as its own length-prefixed tag 8 entry. An empty list writes nothing
    /// and reads back as an empty list, never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name=@"jobs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<tortador.CountryJob> jobs
    {
      get { return _jobs; }
    }

    private int _kingThroneTime = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"kingThroneTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int kingThroneTime
    {
      get { return _kingThroneTime; }
      set { _kingThroneTime = value; }
    }

    private int _electTimeout = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"electTimeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int electTimeout
    {
      get { return _electTimeout; }
      set { _electTimeout = value; }
    }

    private int _king_type = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"king_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int king_type
    {
      get { return _king_type; }
      set { _king_type = value; }
    }

    private global::System.Collections.Generic.List<CountryJobInfo> _job_data = new global::System.Collections.Generic.List<CountryJobInfo>();
    /// <summary>
    /// job_data holds CountryJobInfo, the same element type that SCCountryJobInfo carries under its
    /// own tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, Name=@"job_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CountryJobInfo> job_data
    {
      get { return _job_data; }
    }

    private global::System.Collections.Generic.List<CountryCommander> _commanders = new global::System.Collections.Generic.List<CountryCommander>();
    /// <summary>
    /// Like the other lists, commanders has no setter; clear it and add to it instead of replacing
    /// it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, Name=@"commanders", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CountryCommander> commanders
    {
      get { return _commanders; }
    }

    /// <summary>
    /// Created on demand by GetExtensionObject when createIfMissing is true. It holds fields whose
    /// tags this class does not declare, so they are written back on re-serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
