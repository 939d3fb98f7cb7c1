/*
 * Declares a protobuf-net message with a repeated list of GuildListItem entries under tag 1 and an
 * integer, g_num, under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildListRsp")]
  public partial class SCGuildListRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list starts empty and has no setter, so deserialization appends each decoded item to it.
    /// An empty list writes nothing and reads back as empty.
    /// </summary>
    private global::System.Collections.Generic.List<GuildListItem> _items = new global::System.Collections.Generic.List<GuildListItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GuildListItem> items
    {
      get { return _items; }
    }

    /// <summary>
    /// This code does not tie g_num to items.Count; the two are set separately and can disagree.
    /// </summary>
    private int _g_num = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"g_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int g_num
    {
      get { return _g_num; }
      set { _g_num = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
