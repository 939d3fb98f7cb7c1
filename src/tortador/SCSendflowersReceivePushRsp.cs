/*
 * Holds a protobuf-net message with four optional scalar fields at tags 1 to 4, plus a store for
 * unknown fields so they survive a read and re-write. Each field starts at its declared default. A
 * value equal to its [DefaultValue] is not written, so a receiver reading an absent field sees 0
 * or an empty string.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSendflowersReceivePushRsp")]
  public partial class SCSendflowersReceivePushRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tag 1 is a varint under TwosComplement, so 0 is omitted entirely while a negative rid costs
    /// ten bytes on the wire.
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
    /// Starts as an empty string rather than null, so reading name on a message that lacked tag 2
    /// yields "" and the empty value is not written back out.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private int _flower_id = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"flower_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int flower_id
    {
      get { return _flower_id; }
      set { _flower_id = value; }
    }

    private int _avatar = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }

    /// <summary>
    /// Stays null until protobuf-net asks for it with createIfMissing true, as when reading a tag
    /// the contract does not declare; those bytes are kept here and written back on serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
