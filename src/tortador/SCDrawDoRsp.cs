/*
 * Defines a protobuf-net message with a repeated list of DrawResultItem sub-messages at tag 1 and
 * an optional int at tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCDrawDoRsp")]
  public partial class SCDrawDoRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each element is written under key byte 0x0A, then its length, then its own encoded fields;
    /// elements come back in wire order.
    /// </summary>
    private global::System.Collections.Generic.List<DrawResultItem> _items = new global::System.Collections.Generic.List<DrawResultItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DrawResultItem> items
    {
      get { return _items; }
    }

    private int _diamondTimes = default(int);
    /// <summary>
    /// Left off the wire when 0, so receivers see 0 both for an explicit zero and for a missing
    /// field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamondTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamondTimes
    {
      get { return _diamondTimes; }
      set { _diamondTimes = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
