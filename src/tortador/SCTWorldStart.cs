/*
 * Carries a repeated int list, monsterLibID, at tag 1; SCTWorldStartPush has the identical layout.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldStart")]
  public partial class SCTWorldStart : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Unpacked, so each id is written as its own tag 1 varint; the getter-only list is filled by
    /// appending during decode.
    /// </summary>
    private global::System.Collections.Generic.List<int> _monsterLibID = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"monsterLibID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> monsterLibID
    {
      get { return _monsterLibID; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
