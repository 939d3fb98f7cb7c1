/*
 * Carries two optional ints, skillpoint at tag 1 and nextaddsecs at tag 2, each omitted when equal
 * to 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSkillUpdataUIRsp")]
  public partial class SCSkillUpdataUIRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Encoded as a varint: 100 fits in one byte and 300 needs two, while any negative value under
    /// TwosComplement takes ten.
    /// </summary>
    private int _skillpoint = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skillpoint
    {
      get { return _skillpoint; }
      set { _skillpoint = value; }
    }

    /// <summary>
    /// Decodes to 0 when the sender left tag 2 out, so a sent 0 cannot be told apart from an absent
    /// value.
    /// </summary>
    private int _nextaddsecs = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nextaddsecs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nextaddsecs
    {
      get { return _nextaddsecs; }
      set { _nextaddsecs = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
