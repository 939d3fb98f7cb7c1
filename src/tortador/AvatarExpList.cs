/*
 * Wraps a repeated list of wing_Expinfo entries under tag 1, with nothing else in the message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AvatarExpList")]
  public partial class AvatarExpList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created at construction and never replaced; each tag-1 element that is read gets appended,
    /// so an empty message yields an empty list rather than null.
    /// </summary>
    private global::System.Collections.Generic.List<wing_Expinfo> _exps = new global::System.Collections.Generic.List<wing_Expinfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"exps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<wing_Expinfo> exps
    {
      get { return _exps; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
