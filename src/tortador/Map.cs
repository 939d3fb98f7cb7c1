/*
 * Holds the progress of one dungeon level as a protobuf-net message: its mapID, a status integer,
 * a list of Star entries, a time value and a buy count. Integer fields default to 0 and are
 * omitted when they are 0. The Star list is filled through its getter while reading.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// Progress of one dungeon level.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Map")]
  public partial class Map : global::ProtoBuf.IExtensible
  {
    public Map() {}

    private int _mapID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }

    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }

    /// <summary>
    /// Each Star is written as a nested message under field 3, with key byte 0x1A. A level with no
    /// stars writes no field 3 at all, so a reader cannot tell an empty list from an absent one.
    /// </summary>
    private global::System.Collections.Generic.List<Star> _star = new global::System.Collections.Generic.List<Star>();
    [global::ProtoBuf.ProtoMember(3, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Star> star
    {
      get { return _star; }
    }

    private int _time = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }

    /// <summary>
    /// A buytimes of 0 is not sent, so a reader gets 0 from the field initializer.
    /// </summary>
    private int _buytimes = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buytimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buytimes
    {
      get { return _buytimes; }
      set { _buytimes = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
