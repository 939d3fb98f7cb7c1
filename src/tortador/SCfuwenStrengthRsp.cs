/*
 * A protobuf-net message of three required ints: case_id, level and exp at tags 1 to 3. These
 * names also appear in fuwenPosInfo, but there case_id is tag 6, level is tag 4 and exp is tag 5,
 * so values must be copied field by field rather than decoded across types.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="SCfuwenStrengthRsp")]
  public class SCfuwenStrengthRsp : global::ProtoBuf.IExtensible
  {
    private int _case_id;
    [ProtoMember(1, IsRequired = true, Name="case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int case_id
    {
      get { return _case_id; }
      set { _case_id = value; }
    }
    private int _level;
    [ProtoMember(2, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp;
    [ProtoMember(3, IsRequired = true, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private IExtension extensionObject;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
