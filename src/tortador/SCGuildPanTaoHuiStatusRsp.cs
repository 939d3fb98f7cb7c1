/*
 * Holds three integers, status, type and auto_type, and one float, rest_time. Their tags run 1 to
 * 4 in the order status, rest_time, type, auto_type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildPanTaoHuiStatusRsp")]
  public partial class SCGuildPanTaoHuiStatusRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Left out when 0, so a receiver reads 0 both for an explicit zero and for a missing field.
    /// </summary>
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }

    /// <summary>
    /// FixedSize writes the float as 4 raw bytes instead of a varint. The default of 0.0 is not
    /// sent.
    /// </summary>
    private float _rest_time = default(float);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rest_time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float rest_time
    {
      get { return _rest_time; }
      set { _rest_time = value; }
    }

    /// <summary>
    /// Tag 3 sits between rest_time and auto_type. Renumbering any tag would make a peer built on
    /// the old numbers misread the message.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// This class does not link auto_type to type or check either value.
    /// </summary>
    private int _auto_type = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"auto_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int auto_type
    {
      get { return _auto_type; }
      set { _auto_type = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
