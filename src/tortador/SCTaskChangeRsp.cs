/*
 * Carries a repeated list of TaskStat messages at tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTaskChangeRsp")]
  public partial class SCTaskChangeRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Getter-only and created with the instance; each TaskStat on the wire is appended as its own
    /// entry, in arrival order.
    /// </summary>
    private global::System.Collections.Generic.List<TaskStat> _tasks = new global::System.Collections.Generic.List<TaskStat>();
    [global::ProtoBuf.ProtoMember(1, Name=@"tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskStat> tasks
    {
      get { return _tasks; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
