/*
 * Protobuf-net message with a single optional int, pworld_times, at field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCAreaTeamPworldFinishPush")]
  public partial class SCAreaTeamPworldFinishPush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Varint-encoded with a DefaultValue of 0, so a count of 0 is not written and reads back as
    /// the initializer's 0. A negative count takes ten bytes.
    /// </summary>
    private int _pworld_times = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pworld_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pworld_times
    {
      get { return _pworld_times; }
      set { _pworld_times = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
