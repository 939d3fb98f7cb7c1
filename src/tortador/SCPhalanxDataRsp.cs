/*
 * Protobuf-net contract holding the integers level and low_space, a repeated list of phalanxSpace
 * entries, and the integer beast, under tags 1 to 4. Integers left at zero are omitted when
 * written, so a reader cannot tell zero from absent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPhalanxDataRsp")]
  public partial class SCPhalanxDataRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// DefaultValue matches the field's initial zero, so a level of 0 is skipped on write; a level
    /// of 3 goes out as key byte 0x08 followed by 0x03.
    /// </summary>
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private int _low_space = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"low_space", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int low_space
    {
      get { return _low_space; }
      set { _low_space = value; }
    }

    /// <summary>
    /// Each phalanxSpace element is written as its own length-delimited tag-3 record (key 0x1A), in
    /// list order, and read back in the same order.
    /// </summary>
    private global::System.Collections.Generic.List<phalanxSpace> _spaces = new global::System.Collections.Generic.List<phalanxSpace>();
    [global::ProtoBuf.ProtoMember(3, Name=@"spaces", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<phalanxSpace> spaces
    {
      get { return _spaces; }
    }

    /// <summary>
    /// TwosComplement encodes negatives as ten-byte varints, so a beast of -1 costs ten bytes while
    /// a beast of 1 costs one.
    /// </summary>
    private int _beast = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"beast", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beast
    {
      get { return _beast; }
      set { _beast = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
