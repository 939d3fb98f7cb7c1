/*
 * Defines a protobuf-net message that nests one optional SCEscortUserInfo at tag 1 and carries a
 * repeated EscortCarInfo list at tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCEscortInfo")]
  public partial class SCEscortInfo : global::ProtoBuf.IExtensible
  {
    private SCEscortUserInfo _userInfo = null;
    /// <summary>
    /// Written length-delimited under key 0x0A only when non-null; if it is missing from the wire
    /// it stays null, so readers must check before using it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SCEscortUserInfo userInfo
    {
      get { return _userInfo; }
      set { _userInfo = value; }
    }

    /// <summary>
    /// Created with the object and never null; each car is its own record under key 0x12.
    /// </summary>
    private global::System.Collections.Generic.List<EscortCarInfo> _cars = new global::System.Collections.Generic.List<EscortCarInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"cars", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EscortCarInfo> cars
    {
      get { return _cars; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
