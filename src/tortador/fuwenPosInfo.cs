/*
 * A protobuf-net element of both lists in SCfuwenInfoRsp, holding five required ints at tags 1 to
 * 5 and an optional case_id at tag 6. Tags 1 to 3 match equipUpInfo, but tag 4 is level here
 * rather than case_id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="fuwenPosInfo")]
  public class fuwenPosInfo : global::ProtoBuf.IExtensible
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
    private int _level;
    [ProtoMember(4, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp;
    [ProtoMember(5, IsRequired = true, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// case_id is optional with a DefaultValue of 0, so protobuf-net skips writing it when it is 0,
    /// and a decoded message without tag 6 leaves it at 0; a reader cannot tell an unset case_id
    /// from 0.
    /// </summary>
    private int _case_id = default(int);
    [ProtoMember(6, IsRequired = false, Name="case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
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
