/*
 * Carries a system chat notice as a protobuf-net message: an int msg_type and mid, a repeated list
 * of string params, an int ex and an optional nested GMMessage. Scalars and the sub-message are
 * left off the wire at their zero or null defaults, and unknown fields are kept in the extension
 * slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChatSystemPush")]
  public partial class SCChatSystemPush : global::ProtoBuf.IExtensible
  {
    private int _msg_type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int msg_type
    {
      get { return _msg_type; }
      set { _msg_type = value; }
    }

    private int _mid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mid
    {
      get { return _mid; }
      set { _mid = value; }
    }

    private global::System.Collections.Generic.List<string> _params = new global::System.Collections.Generic.List<string>();
    /// <summary>
    /// params is a C# keyword, hence the @ prefix, while the wire name stays params; each string is
    /// a separate field 3 record kept in order, and the get-only list is appended to on read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"params", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> @params
    {
      get { return _params; }
    }

    private int _ex = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ex
    {
      get { return _ex; }
      set { _ex = value; }
    }

    private GMMessage _gm_message = null;
    /// <summary>
    /// gm_message remains null when field 5 is missing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gm_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GMMessage gm_message
    {
      get { return _gm_message; }
      set { _gm_message = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
