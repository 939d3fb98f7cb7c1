/*
 * Defines protobuf-net contracts for two reward tables. ResHuanJingArenaPrize rows pair an ID, a
 * dungeon level and a score with a list of Item rewards and a mail ID, and
 * ResHuanJingArenaPrizeList holds those rows. Arenaprize4 rows are keyed by an Arenaprize4ID
 * message of type and level. Each carries separate win and lose lists of Arenaprize4Item entries,
 * which hold an efficient value, an item id and a count, and ResArenaprize4List holds these rows.
 * Int fields live in EvalueInit wrappers and are read and written through m_value.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResHuanJingArenaPrize")]
  public partial class ResHuanJingArenaPrize : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Collects decoded fields with tags this class does not declare; GetExtensionObject creates it
    /// on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    private EvalueInit _ID = new EvalueInit(0);		//ID
    private EvalueInit _Dungeonlevel = new EvalueInit(0);		//幻境关卡
    private EvalueInit _score = new EvalueInit(0);		//积分
	/// <summary>
	/// Filled in place through the getter at tag 4; it has no setter, so it is never null and
	/// starts empty.
	/// </summary>
	private readonly List<Item> _prizeitem = new List<Item>();		//道具奖励
    private EvalueInit _mailID = new EvalueInit(0);		//邮件ID
		public ResHuanJingArenaPrize()
				{
					
				}
		
    /// <summary>
    /// Tags 1 to 5 follow declaration order across the properties. Renumbering one makes data
    /// already encoded under the old numbers decode into the wrong field or into the extension
    /// object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Dungeonlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Dungeonlevel
    {
      get { return _Dungeonlevel.m_value; }
      set { _Dungeonlevel.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = (value); }
    }
    /// <summary>
    /// Repeated field without IsRequired: an empty list writes nothing and reads back as empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"prizeitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Item> prizeitem
    {
      get { return _prizeitem; }
    }
		
    /// <summary>
    /// Required like the other ints, so a mailID of 0 is still written out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"mailID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mailID
    {
      get { return _mailID.m_value; }
      set { _mailID.m_value = (value); }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResHuanJingArenaPrizeList")]
  public partial class ResHuanJingArenaPrizeList : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Decoded rows are appended here through the getter and keep their input order.
    /// </summary>
    private readonly List<ResHuanJingArenaPrize> _list = new List<ResHuanJingArenaPrize>();
		public ResHuanJingArenaPrizeList()
				{
					
				}
		
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ResHuanJingArenaPrize> list
    {
      get { return _list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Arenaprize4ID")]
  public partial class Arenaprize4ID : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Together with _level it forms the composite value that Arenaprize4.ID carries.
    /// </summary>
    private EvalueInit _type = new EvalueInit(0);		//类型
    private EvalueInit _level = new EvalueInit(0);		//类型等级
		public Arenaprize4ID()
				{
					
				}
		
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level.m_value; }
      set { _level.m_value = (value); }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Arenaprize4Item")]
  public partial class Arenaprize4Item : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Stored as an int rather than a bool, so any number in the data passes through unchanged;
    /// nothing here interprets it.
    /// </summary>
    private EvalueInit _efficient = new EvalueInit(0);		//是否有效
    private EvalueInit _id = new EvalueInit(0);		//道具ID
    private EvalueInit _num = new EvalueInit(0);		//道具数量
		public Arenaprize4Item()
				{
					
				}
		
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"efficient", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int efficient
    {
      get { return _efficient.m_value; }
      set { _efficient.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = (value); }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Arenaprize4")]
  public partial class Arenaprize4 : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null on a new instance until it is assigned or decoded, so reading ID.type needs ID set
    /// first.
    /// </summary>
    private Arenaprize4ID _ID = null;
    private global::ProtoBuf.IExtension extensionObject;
	/// <summary>
	/// winitem and loseitem share the Arenaprize4Item shape but are separate lists at tags 2 and 3;
	/// nothing here moves entries between them.
	/// </summary>
	private readonly List<Arenaprize4Item> _winitem = new List<Arenaprize4Item>();		//奖励
	private readonly List<Arenaprize4Item> _loseitem = new List<Arenaprize4Item>();		//奖励
		public Arenaprize4()
				{
					
				}
		
    /// <summary>
    /// A nested message rather than an int, so it is encoded as a length-delimited sub-message
    /// holding type and level.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Arenaprize4ID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"winitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Arenaprize4Item> winitem
    {
      get { return _winitem; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"loseitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Arenaprize4Item> loseitem
    {
      get { return _loseitem; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResArenaprize4List")]
  public partial class ResArenaprize4List : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Filled by appending through the getter; nothing here indexes rows by their Arenaprize4ID.
    /// </summary>
    private readonly List<Arenaprize4> _list = new List<Arenaprize4>();
		public ResArenaprize4List()
				{
					
				}
		
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Arenaprize4> list
    {
      get { return _list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
