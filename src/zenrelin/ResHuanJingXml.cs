/*
 * Describes each ResHuanJing row as a protobuf-net message of nine required ints, at tags 1 to 9
 * in declaration order. ResHuanJingList gathers the rows at tag 1. Each int sits in an EvalueInit
 * wrapper whose m_value the property reads and writes, and TwosComplement encodes the values as
 * plain varints.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResHuanJing")]
  public partial class ResHuanJing : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Keeps decoded fields whose tags match none of the nine declared here; GetExtensionObject
    /// creates it on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    private EvalueInit _ID = new EvalueInit(0);		//ID
    private EvalueInit _bossnum = new EvalueInit(0);		//boss数量
    private EvalueInit _jynum = new EvalueInit(0);		//精英数量
    /// <summary>
    /// A count held as a plain int; nothing in this class checks it against bossnum, jynum or the
    /// three monster IDs.
    /// </summary>
    private EvalueInit _monsternum = new EvalueInit(0);		//小怪最大数量
    /// <summary>
    /// monster1ID to monster3ID are three separate fields at tags 5 to 7 rather than a list, so a
    /// fourth kind would need a new field and tag.
    /// </summary>
    private EvalueInit _monster1ID = new EvalueInit(0);		//小怪1ID
    private EvalueInit _monster2ID = new EvalueInit(0);		//小怪2ID
    private EvalueInit _monster3ID = new EvalueInit(0);		//小怪3ID
    private EvalueInit _specialratio = new EvalueInit(0);		//怪物触发个数
    private EvalueInit _batchID = new EvalueInit(0);		//刷怪批量ID
		public ResHuanJing()
				{
					
				}
		
    /// <summary>
    /// Required, so it is written even when 0; every property in this class follows the same
    /// pattern.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bossnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bossnum
    {
      get { return _bossnum.m_value; }
      set { _bossnum.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"jynum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int jynum
    {
      get { return _jynum.m_value; }
      set { _jynum.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"monsternum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monsternum
    {
      get { return _monsternum.m_value; }
      set { _monsternum.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"monster1ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monster1ID
    {
      get { return _monster1ID.m_value; }
      set { _monster1ID.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"monster2ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monster2ID
    {
      get { return _monster2ID.m_value; }
      set { _monster2ID.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"monster3ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monster3ID
    {
      get { return _monster3ID.m_value; }
      set { _monster3ID.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"specialratio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int specialratio
    {
      get { return _specialratio.m_value; }
      set { _specialratio.m_value = (value); }
    }
		
    /// <summary>
    /// Last tag in use; a new field must take tag 10 or higher to keep existing data readable.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"batchID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int batchID
    {
      get { return _batchID.m_value; }
      set { _batchID.m_value = (value); }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResHuanJingList")]
  public partial class ResHuanJingList : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Decoding appends rows here through the getter, so their order follows the input and
    /// duplicate IDs are kept.
    /// </summary>
    private readonly List<ResHuanJing> _list = new List<ResHuanJing>();
		public ResHuanJingList()
				{
					
				}
		
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ResHuanJing> list
    {
      get { return _list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
