/*
 * A protobuf-net element of the equipUp list in CSfuwenEquipUpReq, holding four required ints at
 * tags 1 to 4, each written even when 0.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="equipUpInfo")]
  public class equipUpInfo : global::ProtoBuf.IExtensible
  {
    private int _pos;
    [ProtoMember(1, IsRequired = true, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private int _index;
    [ProtoMember(2, IsRequired = true, Name="index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private int _fuwen_id;
    [ProtoMember(3, IsRequired = true, Name="fuwen_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fuwen_id
    {
      get { return _fuwen_id; }
      set { _fuwen_id = value; }
    }
    private int _case_id;
    /// <summary>
    /// case_id is tag 4 here, but in fuwenPosInfo it is tag 6 and optional, so bytes from this type
    /// read as fuwenPosInfo would place case_id into level.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name="case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int case_id
    {
      get { return _case_id; }
      set { _case_id = value; }
    }
    private IExtension extensionObject;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
