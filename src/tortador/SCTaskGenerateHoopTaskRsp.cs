/*
 * Carries one optional int, hoopTaskID, at tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTaskGenerateHoopTaskRsp")]
  public partial class SCTaskGenerateHoopTaskRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A value of 0 equals the default and is not written, so a receiver that finds 0 cannot tell
    /// whether the sender set it or left it out.
    /// </summary>
    private int _hoopTaskID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hoopTaskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hoopTaskID
    {
      get { return _hoopTaskID; }
      set { _hoopTaskID = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
