/*
 * Defines a protobuf-net message that pairs an integer at tag 1 with two repeated nested-message
 * fields at tags 2 and 3. Both lists are created empty with each instance and have no setters.
 * Deserialization and callers fill them in place, and an empty list is simply not written.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// Result of one sweep (sao dang) run: experience and dropped items.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sweep")]
  public partial class Sweep : global::ProtoBuf.IExtensible
  {
    public Sweep() {}

    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    /// <summary>
    /// A repeated field writes each element as its own tag 2 entry. Reading appends the entries in
    /// the order they appear.
    /// </summary>
    private global::System.Collections.Generic.List<CSItem> _dropItems = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"dropItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> dropItems
    {
      get { return _dropItems; }
    }

    private global::System.Collections.Generic.List<SweepHideMonsterItem> _hideMonsterItem = new global::System.Collections.Generic.List<SweepHideMonsterItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"hideMonsterItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SweepHideMonsterItem> hideMonsterItem
    {
      get { return _hideMonsterItem; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
