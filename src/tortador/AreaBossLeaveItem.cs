/*
 * Carries only monster (tag 1) and seq (tag 2). In AreaBossEnterItem seq is tag 3, so bytes
 * written as one of these types must not be parsed as the other.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AreaBossLeaveItem")]
  public partial class AreaBossLeaveItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No constructor is declared, so protobuf-net uses the implicit public parameterless one when
    /// it reads.
    /// </summary>
    private int _monster = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int monster
    {
      get { return _monster; }
      set { _monster = value; }
    }

    private int _seq = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
