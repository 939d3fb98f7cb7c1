/*
 * Protobuf-net contract with five optional fields under tags 1 to 5. Each DefaultValue attribute
 * gives protobuf-net the value it treats as unset and leaves out when writing. For example, a num
 * of 0 or a finished of false produces no bytes at all. A reader that gets no such tag sees the
 * same default back.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// One escort carriage (ya biao) of a guild: its guard guild, count and the reward once finished.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CarriageItem")]
  public partial class CarriageItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Empty public constructor through which protobuf-net creates the instance before filling
    /// members from the stream. The field initializers below are therefore the values of every
    /// field whose tag is absent.
    /// </summary>
    public CarriageItem() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// Starts as the empty string to match its DefaultValue, so name is not null on a fresh or
    /// decoded instance.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }

    /// <summary>
    /// Written as a varint 0 or 1 under tag 4. False equals the default and is not written.
    /// </summary>
    private bool _finished = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"finished", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool finished
    {
      get { return _finished; }
      set { _finished = value; }
    }

    /// <summary>
    /// TwosComplement writes a plain varint, so a value like 500 takes two bytes. Any negative
    /// amount is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    private int _money = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }

    /// <summary>
    /// Created lazily by Extensible.GetExtensionObject when createIfMissing is true. It holds
    /// fields whose tags this contract does not declare, so they are written back unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
