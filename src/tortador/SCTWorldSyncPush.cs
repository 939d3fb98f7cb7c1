/*
 * Combines an embedded TWorldMember at tag 1, an embedded TWorldStatus at tag 2 and an int score
 * at tag 3, all optional.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldSyncPush")]
  public partial class SCTWorldSyncPush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null unless tag 1 arrives; member and world are independent, so either can be present
    /// without the other.
    /// </summary>
    private TWorldMember _member = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TWorldMember member
    {
      get { return _member; }
      set { _member = value; }
    }

    /// <summary>
    /// The same TWorldStatus type that SCTWorldSync carries at tag 1, placed here at tag 2.
    /// </summary>
    private TWorldStatus _world = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"world", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TWorldStatus world
    {
      get { return _world; }
      set { _world = value; }
    }

    /// <summary>
    /// Omitted when 0, so a zero score and a missing one decode alike.
    /// </summary>
    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
