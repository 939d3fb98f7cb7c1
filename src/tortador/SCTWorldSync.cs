/*
 * Wraps an optional TWorldStatus at tag 1, like SCTWorldLoaded.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldSync")]
  public partial class SCTWorldSync : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Stays null when tag 1 is absent and is skipped on write while null, so readers must
    /// null-check.
    /// </summary>
    private TWorldStatus _world = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"world", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TWorldStatus world
    {
      get { return _world; }
      set { _world = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
