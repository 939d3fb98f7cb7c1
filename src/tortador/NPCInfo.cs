/*
 * Pairs an NPC's ID with its hp as a protobuf-net message with fields 1 and 2, both defaulting to
 * 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// HP of an NPC in a level.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NPCInfo")]
  public partial class NPCInfo : global::ProtoBuf.IExtensible
  {
    public NPCInfo() {}

    private int _ID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    /// <summary>
    /// An hp of 0 equals the default and is not written. The reader then keeps 0 from the
    /// initializer, so zero HP still arrives as 0.
    /// </summary>
    private int _hp = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }

    /// <summary>
    /// GetExtensionObject creates this store on demand when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
