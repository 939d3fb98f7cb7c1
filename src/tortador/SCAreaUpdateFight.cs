/*
 * Carries an area fight update as two parallel lists, string keys and float values, plus a long
 * rid, read and written by protobuf-net under field numbers 1 to 3. Fields are matched on the wire
 * by these numbers, not by the property names, so renaming a property keeps old data readable but
 * renumbering one does not. Fields with unknown numbers are kept in the extension object, so they
 * survive a read and a later re-write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCAreaUpdateFight")]
  public partial class SCAreaUpdateFight : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list has no setter, so protobuf-net adds decoded entries to this same instance. Nothing
    /// here ties its length to values, so code that pairs keys[i] with values[i] must check both
    /// counts first.
    /// </summary>
    private global::System.Collections.Generic.List<string> _keys = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"keys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> keys
    {
      get { return _keys; }
    }

    private global::System.Collections.Generic.List<float> _values = new global::System.Collections.Generic.List<float>();
    /// <summary>
    /// Each float is written as four fixed bytes after its tag, so three values take three tags
    /// plus twelve bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"values", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public global::System.Collections.Generic.List<float> values
    {
      get { return _values; }
    }

    /// <summary>
    /// A rid of 0 equals the declared default and is not written, so a reader cannot tell 0 from an
    /// absent rid. A negative long takes ten varint bytes.
    /// </summary>
    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
