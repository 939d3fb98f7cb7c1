/*
 * Bundles a chapterID with a list of Badge entries and a list of Map entries into one protobuf-net
 * message under tags 1 to 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PworldData")]
  public partial class PworldData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No constructor is declared, so the default parameterless constructor the language supplies
    /// is what protobuf-net uses.
    /// </summary>
    private int _chapterID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int chapterID
    {
      get { return _chapterID; }
      set { _chapterID = value; }
    }

    /// <summary>
    /// Both lists are created with the object and exposed without setters, so they are never null;
    /// decoding adds each repeated item in arrival order, and decoding into a non-empty instance
    /// appends rather than replaces.
    /// </summary>
    private global::System.Collections.Generic.List<Badge> _badge = new global::System.Collections.Generic.List<Badge>();
    [global::ProtoBuf.ProtoMember(2, Name=@"badge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Badge> badge
    {
      get { return _badge; }
    }

    private global::System.Collections.Generic.List<Map> _maps = new global::System.Collections.Generic.List<Map>();
    [global::ProtoBuf.ProtoMember(3, Name=@"maps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Map> maps
    {
      get { return _maps; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
