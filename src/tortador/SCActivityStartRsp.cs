/*
 * Protobuf-net message with two repeated fields: ints at field 1 and HideMonster messages at field
 * 2. Each list is created with the object and exposed without a setter.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCActivityStartRsp")]
  public partial class SCActivityStartRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The backing fields are not readonly, but no code here reassigns them, so each list keeps the
    /// instance created at construction. Deserializing into an existing object adds to what it
    /// already holds.
    /// </summary>
    private global::System.Collections.Generic.List<int> _random = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"random", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> random
    {
      get { return _random; }
    }

    private global::System.Collections.Generic.List<HideMonster> _hideMonsters = new global::System.Collections.Generic.List<HideMonster>();
    [global::ProtoBuf.ProtoMember(2, Name=@"hideMonsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HideMonster> hideMonsters
    {
      get { return _hideMonsters; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
