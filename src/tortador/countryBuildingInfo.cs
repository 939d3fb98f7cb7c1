/*
 * Protobuf message with three int counters, compose_times, rest_times and yesterday_prosperity, as
 * varint fields 1 to 3. protobuf-net omits any field equal to its declared default of 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"countryBuildingInfo")]
  public partial class countryBuildingInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// compose_times and rest_times are stored separately. Nothing here keeps them in step or stops
    /// either from going negative.
    /// </summary>
    private int _compose_times = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"compose_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int compose_times
    {
      get { return _compose_times; }
      set { _compose_times = value; }
    }

    private int _rest_times = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rest_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rest_times
    {
      get { return _rest_times; }
      set { _rest_times = value; }
    }

    /// <summary>
    /// A negative value is legal but costs ten bytes on the wire.
    /// </summary>
    private int _yesterday_prosperity = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"yesterday_prosperity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int yesterday_prosperity
    {
      get { return _yesterday_prosperity; }
      set { _yesterday_prosperity = value; }
    }

    /// <summary>
    /// Lazily created store for fields this contract does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
