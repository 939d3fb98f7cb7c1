/*
 * Message with an integer total_num in field 1, a repeated list of integers level_nums in field 2
 * and an integer treasury_num in field 3. Scalar fields are skipped when they are 0, and the list
 * is written element by element.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildCollectClosePush")]
  public partial class SCGuildCollectClosePush : global::ProtoBuf.IExtensible
  {
    private int _total_num = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"total_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total_num
    {
      get { return _total_num; }
      set { _total_num = value; }
    }

    private global::System.Collections.Generic.List<int> _level_nums = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// The list is not marked IsPacked, so each element goes out as its own tagged varint; a list
    /// of three values writes three field-2 entries, and zeros inside the list are still sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"level_nums", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> level_nums
    {
      get { return _level_nums; }
    }

    private int _treasury_num = default(int);
    /// <summary>
    /// Encoded the same way as total_num: an absent field and a sent 0 both read back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"treasury_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int treasury_num
    {
      get { return _treasury_num; }
      set { _treasury_num = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
