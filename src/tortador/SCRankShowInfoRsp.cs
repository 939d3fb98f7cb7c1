/*
 * Protobuf-net contract with a repeated RankInfo list, integer my_rank, a RankEnum rank_type, a
 * repeated CountryRankInfo list and integer rank_page, on tags 1 to 5. The integers and the enum
 * are varints left out when equal to their zero default, and both lists are pre-created and stay
 * empty when nothing arrives.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCRankShowInfoRsp")]
  public partial class SCRankShowInfoRsp : global::ProtoBuf.IExtensible
  {
    private global::System.Collections.Generic.List<RankInfo> _infos = new global::System.Collections.Generic.List<RankInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RankInfo> infos
    {
      get { return _infos; }
    }

    /// <summary>
    /// A my_rank of 0 is not sent, so the receiver sees 0 whether the sender set it to 0 or never
    /// set it.
    /// </summary>
    private int _my_rank = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"my_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int my_rank
    {
      get { return _my_rank; }
      set { _my_rank = value; }
    }

    /// <summary>
    /// The enum is written as its underlying integer with key 0x18; its zero value is the default
    /// and is skipped on write.
    /// </summary>
    private RankEnum _rank_type = default(RankEnum);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(RankEnum))]
    public RankEnum rank_type
    {
      get { return _rank_type; }
      set { _rank_type = value; }
    }

    private global::System.Collections.Generic.List<CountryRankInfo> _countryInfos = new global::System.Collections.Generic.List<CountryRankInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"countryInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CountryRankInfo> countryInfos
    {
      get { return _countryInfos; }
    }

    /// <summary>
    /// A rank_page of 2 encodes as 0x28 0x02.
    /// </summary>
    private int _rank_page = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rank_page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank_page
    {
      get { return _rank_page; }
      set { _rank_page = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
