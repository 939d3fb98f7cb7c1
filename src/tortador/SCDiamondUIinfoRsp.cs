/*
 * Defines a protobuf-net message with two repeated fields and two optional ints, tagged 1 to 4.
 * The lists are created with the object and have no setters, so deserialization fills them in
 * place and callers never see null. Ints left at zero are not written and read back as zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCDiamondUIinfoRsp")]
  public partial class SCDiamondUIinfoRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Repeated int at tag 1 and not packed, so each element gets its own key byte: [3, 7] is
    /// written as 08 03 08 07. Merging a second payload into this instance appends to the list
    /// instead of replacing it.
    /// </summary>
    private global::System.Collections.Generic.List<int> _f_indexs = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"f_indexs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> f_indexs
    {
      get { return _f_indexs; }
    }

    private int _yueka_month = default(int);
    /// <summary>
    /// Optional with a default of zero, so 0 is never written and a receiver cannot tell an
    /// explicit 0 from an absent field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"yueka_month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int yueka_month
    {
      get { return _yueka_month; }
      set { _yueka_month = value; }
    }

    /// <summary>
    /// Each DiamondOpenInfo is written as its own length-delimited record under key 0x1A, which is
    /// (3 &lt;&lt; 3) | 2, in list order.
    /// </summary>
    private global::System.Collections.Generic.List<DiamondOpenInfo> _opens = new global::System.Collections.Generic.List<DiamondOpenInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"opens", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DiamondOpenInfo> opens
    {
      get { return _opens; }
    }

    private int _zhizun_flag = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"zhizun_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int zhizun_flag
    {
      get { return _zhizun_flag; }
      set { _zhizun_flag = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
