/*
 * Bundles a bool, a repeated list of world_rank entries, an optional nested statue_info and a
 * string into one protobuf-net message. Scalars and the string are skipped at their defaults, the
 * nested message is skipped while null, and the list is written element by element.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCWorldBossEndRsp")]
  public partial class SCWorldBossEndRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// False matches the default and is not sent; true goes out as tag 0x08 followed by the byte
    /// 0x01.
    /// </summary>
    private bool _isSuccess = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isSuccess
    {
      get { return _isSuccess; }
      set { _isSuccess = value; }
    }

    /// <summary>
    /// No setter: reading a message appends each incoming rank in stream order, keeping duplicates.
    /// </summary>
    private global::System.Collections.Generic.List<world_rank> _ranks = new global::System.Collections.Generic.List<world_rank>();
    [global::ProtoBuf.ProtoMember(2, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<world_rank> ranks
    {
      get { return _ranks; }
    }

    private statue_info _infos = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public statue_info infos
    {
      get { return _infos; }
      set { _infos = value; }
    }

    /// <summary>
    /// Empty-string default, so an unset name is absent from the payload.
    /// </summary>
    private string _last_shotname = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"last_shotname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string last_shotname
    {
      get { return _last_shotname; }
      set { _last_shotname = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
