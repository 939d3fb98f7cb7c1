/*
 * Returns a repeated list of Sweep messages under tag 1 and an integer rewardTimes under tag 2,
 * the latter omitted from the wire when it is 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPworldSweepRsp")]
  public partial class SCPworldSweepRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Elements keep their wire order; an empty list writes nothing, so it is indistinguishable
    /// from an omitted field.
    /// </summary>
    private global::System.Collections.Generic.List<Sweep> _items = new global::System.Collections.Generic.List<Sweep>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sweep> items
    {
      get { return _items; }
    }

    /// <summary>
    /// A rewardTimes of 3 encodes as 0x10 0x03.
    /// </summary>
    private int _rewardTimes = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rewardTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rewardTimes
    {
      get { return _rewardTimes; }
      set { _rewardTimes = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
