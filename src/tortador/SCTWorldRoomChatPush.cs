/*
 * Carries an int rid at tag 1 and a string msg at tag 2, both optional.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldRoomChatPush")]
  public partial class SCTWorldRoomChatPush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Skipped when 0; a negative value costs ten varint bytes.
    /// </summary>
    private int _rid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    /// <summary>
    /// Starts empty and is not written while empty; strings go out as length-prefixed UTF-8, so a
    /// three-letter ASCII message costs one tag byte, one length byte and three data bytes.
    /// </summary>
    private string _msg = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
