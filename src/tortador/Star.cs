/*
 * Defines a protobuf-net message with three optional fields: varint integers at tags 1 and 3 and a
 * single nested message at tag 2. Each field is written only when it differs from its declared
 * default. A zero status or typeID and a null items are left off the wire, and a reader gets those
 * same defaults back.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// One star condition of a finished activity level and its reward (as starReward).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Star")]
  public partial class Star : global::ProtoBuf.IExtensible
  {
    public Star() {}

    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }

    /// <summary>
    /// Holds one nested message, not a list. When tag 2 is absent the property stays null, so
    /// callers must check it before use.
    /// </summary>
    private CSItem _items = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CSItem items
    {
      get { return _items; }
      set { _items = value; }
    }

    private int _typeID = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int typeID
    {
      get { return _typeID; }
      set { _typeID = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
