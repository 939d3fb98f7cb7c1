/*
 * Protobuf-net contract with integers avatar, curcharm_value and level, a string name, and a
 * repeated OppFlowerRecvInfo list, on tags 1 to 5. Integers at 0 and a name equal to its initial
 * value are skipped on write, and absent fields read back as those same initial values.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSendflowersOppreceiveRsp")]
  public partial class SCSendflowersOppreceiveRsp : global::ProtoBuf.IExtensible
  {
    private int _avatar = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }

    /// <summary>
    /// Uses tag 2 here, while SCSendflowersDataRsp puts curcharm_value on tag 4, so the tag numbers
    /// differ between the two contracts.
    /// </summary>
    private int _curcharm_value = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curcharm_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curcharm_value
    {
      get { return _curcharm_value; }
      set { _curcharm_value = value; }
    }

    /// <summary>
    /// It is initialised to the same value named in DefaultValue, so after construction, or after
    /// reading a message that lacks tag 3, it holds that value. Strings go out UTF-8 encoded and
    /// length-delimited with key 0x1A.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// Read-only list filled by appending each tag-5 record in order; an empty list writes nothing.
    /// </summary>
    private global::System.Collections.Generic.List<OppFlowerRecvInfo> _info = new global::System.Collections.Generic.List<OppFlowerRecvInfo>();
    [global::ProtoBuf.ProtoMember(5, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OppFlowerRecvInfo> info
    {
      get { return _info; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
