/*
 * Carries one optional nested QuestionnaireInfo message under tag 1 and otherwise only the
 * extension store for undeclared fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCQuestionnaireURLNotify")]
  public partial class SCQuestionnaireURLNotify : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Defaults to null; a null questInfo is not written, and a message without tag 1 leaves it
    /// null, so handlers must test it.
    /// </summary>
    private QuestionnaireInfo _questInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"questInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public QuestionnaireInfo questInfo
    {
      get { return _questInfo; }
      set { _questInfo = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
