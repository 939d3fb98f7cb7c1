/*
 * Protobuf-net message with rewardID, status, a 64-bit ID and num at tags 1 to 4, every field
 * defaulting to zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FishTarget")]
  public partial class FishTarget : global::ProtoBuf.IExtensible
  {
    private int _rewardID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rewardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rewardID
    {
      get { return _rewardID; }
      set { _rewardID = value; }
    }

    /// <summary>
    /// status is a plain int, not an enum, so any value round-trips unchanged. Zero is the default
    /// and is not written.
    /// </summary>
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }

    /// <summary>
    /// ID is a 64-bit long at tag 3, while the other three fields are int. A value such as
    /// 5,000,000,000 fits here but would not fit in them.
    /// </summary>
    private long _ID = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
