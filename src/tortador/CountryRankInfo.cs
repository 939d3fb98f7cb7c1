/*
 * Protobuf-net contract with fourteen optional scalar fields under tags 1 to 14 and one repeated
 * integer list, exts, under tag 15. Every scalar has a DefaultValue, zero or the empty string,
 * that protobuf-net treats as unset and leaves out when writing, so zero values cost no bytes. The
 * list is created with the object and is only filled, never replaced. Tags not declared here are
 * kept in the extension store and written back.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// One entry of a country ranking list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CountryRankInfo")]
  public partial class CountryRankInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Empty public constructor through which protobuf-net creates each row. The initializers below
    /// are the values of every field whose tag is absent.
    /// </summary>
    public CountryRankInfo() {}

    /// <summary>
    /// rank is only carried here, not computed; nothing in this class orders entries. A rank of 0
    /// equals the default and is not written, so it cannot be told apart from an unset rank.
    /// </summary>
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }

    /// <summary>
    /// rid is a 32-bit int in this contract, so ids beyond int.MaxValue cannot be represented.
    /// </summary>
    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private int _vip = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }

    /// <summary>
    /// The property is named value. Inside its setter the word value still means the incoming
    /// argument, so the assignment stores the new value and not the property itself.
    /// </summary>
    private int _value = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }

    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }

    /// <summary>
    /// country and country_id are distinct tags 8 and 9. Nothing here links them, so each must be
    /// set on its own by the sender.
    /// </summary>
    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }

    private int _country_id = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"country_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country_id
    {
      get { return _country_id; }
      set { _country_id = value; }
    }

    private int _charm = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"charm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int charm
    {
      get { return _charm; }
      set { _charm = value; }
    }

    private int _peerage = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"peerage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int peerage
    {
      get { return _peerage; }
      set { _peerage = value; }
    }

    private int _country_feat = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"country_feat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int country_feat
    {
      get { return _country_feat; }
      set { _country_feat = value; }
    }

    /// <summary>
    /// guild_name starts as the empty string, like name, so both strings are non-null on fresh or
    /// decoded instances.
    /// </summary>
    private string _guild_name = "";
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guild_name
    {
      get { return _guild_name; }
      set { _guild_name = value; }
    }

    /// <summary>
    /// killer is another plain varint, under tag 14. A negative value would take ten bytes.
    /// </summary>
    private int _killer = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"killer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int killer
    {
      get { return _killer; }
      set { _killer = value; }
    }

    /// <summary>
    /// No setter and initialized inline, so exts is never null. Protobuf-net appends decoded values
    /// to this list, so deserializing into an instance that already holds items adds to them rather
    /// than replacing them. Without IsPacked each element is written with its own one-byte tag 15;
    /// for example, three small values cost three tag bytes plus three one-byte varints.
    /// </summary>
    private global::System.Collections.Generic.List<int> _exts = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(15, Name=@"exts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> exts
    {
      get { return _exts; }
    }

    /// <summary>
    /// Created lazily when createIfMissing is true. It stores fields with undeclared tags so that
    /// re-serializing a row keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
