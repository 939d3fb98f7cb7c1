/*
 * Message with three optional signed integers: type in field 1, time_id in field 2 and time in
 * field 3. protobuf-net encodes each as a varint and omits it when it equals 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildCollectStatuPush")]
  public partial class SCGuildCollectStatuPush : global::ProtoBuf.IExtensible
  {
    private int _type = default(int);
    /// <summary>
    /// A type of 0 is never written, so receivers get the same result whether the sender set 0 or
    /// left the field unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    private int _time_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int time_id
    {
      get { return _time_id; }
      set { _time_id = value; }
    }

    private int _time = default(int);
    /// <summary>
    /// This time is a 32-bit int, unlike the 64-bit time fields in the siege messages, so values
    /// above 2,147,483,647 do not fit.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
