/*
 * Protobuf-net contract combining two counters, shura_buy_times and shura_used_times, repeated
 * lists of PworldData and CSHideMonster messages, and one optional nested Power message, on tags 1
 * to 5. Counters at 0 and a null power are left off the wire, and the lists are pre-built so they
 * are empty rather than null when nothing arrives.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPworldDataRsp")]
  public partial class SCPworldDataRsp : global::ProtoBuf.IExtensible
  {
    private int _shura_buy_times = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shura_buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shura_buy_times
    {
      get { return _shura_buy_times; }
      set { _shura_buy_times = value; }
    }

    /// <summary>
    /// Stored independently of shura_buy_times; nothing in this contract relates or bounds the two
    /// values.
    /// </summary>
    private int _shura_used_times = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shura_used_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shura_used_times
    {
      get { return _shura_used_times; }
      set { _shura_used_times = value; }
    }

    private global::System.Collections.Generic.List<PworldData> _pworld = new global::System.Collections.Generic.List<PworldData>();
    [global::ProtoBuf.ProtoMember(3, Name=@"pworld", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PworldData> pworld
    {
      get { return _pworld; }
    }

    /// <summary>
    /// Only tag 4 identifies this list on the wire; the Name string and the C# property name can
    /// change without affecting the encoding.
    /// </summary>
    private global::System.Collections.Generic.List<CSHideMonster> _hideMonster = new global::System.Collections.Generic.List<CSHideMonster>();
    [global::ProtoBuf.ProtoMember(4, Name=@"hideMonster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSHideMonster> hideMonster
    {
      get { return _hideMonster; }
    }

    /// <summary>
    /// Null is the default, so an unset power is skipped when writing and a message without tag 5
    /// leaves this null; readers must check it before use.
    /// </summary>
    private Power _power = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Power power
    {
      get { return _power; }
      set { _power = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
