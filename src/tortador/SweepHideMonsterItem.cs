/*
 * Gives one list of nested messages its own message at tag 1, so that a Sweep can carry a list of
 * these lists.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// Items one hidden monster dropped during a sweep.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SweepHideMonsterItem")]
  public partial class SweepHideMonsterItem : global::ProtoBuf.IExtensible
  {
    public SweepHideMonsterItem() {}

    private global::System.Collections.Generic.List<CSItem> _items = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> items
    {
      get { return _items; }
    }

    /// <summary>
    /// Keeps any fields read from the wire that this class does not declare, so they are written
    /// back out unchanged. It is created lazily, only when protobuf-net asks with createIfMissing
    /// set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
