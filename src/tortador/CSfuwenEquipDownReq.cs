/*
 * A protobuf-net message of three required ints, pos, index and is_all, at tags 1 to 3, each
 * written even when 0.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [SerializableAttribute()]
  [ProtoContract(Name="CSfuwenEquipDownReq")]
  public class CSfuwenEquipDownReq : global::ProtoBuf.IExtensible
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
    private int _is_all;
    /// <summary>
    /// is_all is an int rather than a bool, so it passes any int value through; a value of 1
    /// encodes as 0x18 0x01, the same bytes a bool true would give at this tag.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name="is_all", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int is_all
    {
      get { return _is_all; }
      set { _is_all = value; }
    }
    private IExtension extensionObject;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
