/*
 * Message carrying a repeated list of QuestionnaireInfo entries as field 1, each written as its
 * own length-delimited sub-message in list order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetQuestionnaireURL")]
  public partial class SCGetQuestionnaireURL : global::ProtoBuf.IExtensible
  {
    private global::System.Collections.Generic.List<QuestionnaireInfo> _questInfoList = new global::System.Collections.Generic.List<QuestionnaireInfo>();
    /// <summary>
    /// The list has no setter and starts empty, so it is never null; protobuf-net adds decoded
    /// items to this same instance, and an empty list puts nothing on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"questInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<QuestionnaireInfo> questInfoList
    {
      get { return _questInfoList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
