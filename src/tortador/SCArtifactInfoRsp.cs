/*
 * Returns an artifact's id, level and current experience as ints plus a list of int ids, under
 * protobuf-net field numbers 1 to 4. Scalars equal to 0 are not written, and a reader then sees 0.
 * The id list is filled in place on read because it has no setter.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArtifactInfoRsp")]
  public partial class SCArtifactInfoRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An id of 0 cannot be told apart from a missing id, because both come through as 0.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _lev = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lev
    {
      get { return _lev; }
      set { _lev = value; }
    }

    /// <summary>
    /// The ints are written unpacked, as one tag and one varint per element, so three ids take
    /// three tags. protobuf-net readers also accept the packed form of this field.
    /// </summary>
    private global::System.Collections.Generic.List<int> _id_list = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"id_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> id_list
    {
      get { return _id_list; }
    }

    /// <summary>
    /// cur_exp is a plain varint, so 127 fits in one byte and 128 needs two.
    /// </summary>
    private int _cur_exp = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cur_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cur_exp
    {
      get { return _cur_exp; }
      set { _cur_exp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
