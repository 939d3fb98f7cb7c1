/*
 * Records a hidden monster as three integers, id, pass and batch, in a protobuf-net message with
 * field numbers 1, 2 and 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// A hidden monster of a level.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HideMonster")]
  public partial class HideMonster : global::ProtoBuf.IExtensible
  {
    public HideMonster() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// A pass of 0 matches the declared default and is left out of the output, so readers see it as
    /// 0 again.
    /// </summary>
    private int _pass = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pass
    {
      get { return _pass; }
      set { _pass = value; }
    }

    /// <summary>
    /// Field 3 uses the key byte 0x18, which is (3 &lt;&lt; 3) | 0. A batch of 5 then follows as
    /// the single byte 0x05.
    /// </summary>
    private int _batch = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"batch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int batch
    {
      get { return _batch; }
      set { _batch = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
