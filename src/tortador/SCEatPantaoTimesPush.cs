/*
 * Defines a protobuf-net message that holds a single optional int at tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEatPantaoTimesPush")]
  public partial class SCEatPantaoTimesPush : global::ProtoBuf.IExtensible
  {
    private int _times = default(int);
    /// <summary>
    /// With times = 5 the whole message encodes as 08 05; with 0 it encodes as zero bytes, which
    /// deserialize back to 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
