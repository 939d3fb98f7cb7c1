/*
 * A protobuf-net message that lists activeTitle entries at tag 1 and condValue entries at tag 2,
 * then three required ints, current, timeout and hide, at tags 3 to 5. Both lists are readonly and
 * filled in place on decode, and the ints are always written, even when 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="SCTitleInfoRsp")]
  public class SCTitleInfoRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each activeTitle is written as its own length-prefixed tag 1 record, so two entries give two
    /// separate blocks that each start with 0x0A.
    /// </summary>
    private readonly List<activeTitle> _actived = new List<activeTitle>();
    [ProtoMember(1, Name="actived", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<activeTitle> actived
    {
      get { return _actived; }
    }

    private readonly List<condValue> _values = new List<condValue>();
    [ProtoMember(2, Name="values", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<condValue> values
    {
      get { return _values; }
    }
    private int _current;
    [ProtoMember(3, IsRequired = true, Name="current", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int current
    {
      get { return _current; }
      set { _current = value; }
    }
    private int _timeout;
    [ProtoMember(4, IsRequired = true, Name="timeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timeout
    {
      get { return _timeout; }
      set { _timeout = value; }
    }
    /// <summary>
    /// hide has the same name and tag number as the only field of CSTitleHideReq.
    /// </summary>
    private int _hide;
    [ProtoMember(5, IsRequired = true, Name="hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hide
    {
      get { return _hide; }
      set { _hide = value; }
    }
    private IExtension extensionObject;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
