/*
 * Returns the arena state as five int counters and ranks plus two lists, opponents and records,
 * all under protobuf-net field numbers 1 to 7. Every int left at 0 is not written, and a reader
 * then sees 0. Each list is filled in place during deserialization because neither list has a
 * setter. Unknown fields are kept in extensionObject and written back out on re-serialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArenaDataRsp")]
  public partial class SCArenaDataRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Like the other int fields here, a buy_times of 0 matches the DefaultValue attribute and is
    /// left out of the encoded message.
    /// </summary>
    private int _buy_times = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buy_times
    {
      get { return _buy_times; }
      set { _buy_times = value; }
    }

    /// <summary>
    /// currRank and historyRank are separate fields, numbers 2 and 3. Nothing here keeps one
    /// related to the other.
    /// </summary>
    private int _currRank = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currRank
    {
      get { return _currRank; }
      set { _currRank = value; }
    }

    private int _historyRank = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"historyRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int historyRank
    {
      get { return _historyRank; }
      set { _historyRank = value; }
    }

    private int _times = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }

    /// <summary>
    /// Because CDTime is a varint, a negative value is sign-extended and takes ten bytes on the
    /// wire.
    /// </summary>
    private int _CDTime = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"CDTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CDTime
    {
      get { return _CDTime; }
      set { _CDTime = value; }
    }

    /// <summary>
    /// Each Opponent is written as a length-prefixed nested message under tag 6, one entry per
    /// element. Deserializing into an instance that already has entries appends to them rather than
    /// replacing them.
    /// </summary>
    private global::System.Collections.Generic.List<Opponent> _opponent = new global::System.Collections.Generic.List<Opponent>();
    [global::ProtoBuf.ProtoMember(6, Name=@"opponent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Opponent> opponent
    {
      get { return _opponent; }
    }

    /// <summary>
    /// This list has the same getter-only, append-on-read behaviour as opponent, encoded under tag
    /// 7.
    /// </summary>
    private global::System.Collections.Generic.List<Record> _records = new global::System.Collections.Generic.List<Record>();
    [global::ProtoBuf.ProtoMember(7, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Record> records
    {
      get { return _records; }
    }

    /// <summary>
    /// Unknown fields are stored here on the first read that meets one, then written back out when
    /// the instance is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
