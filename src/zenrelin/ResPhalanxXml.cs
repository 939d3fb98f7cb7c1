/*
 * Defines three protobuf-net row types, each with a list wrapper. ResPhalanxSpace rows hold
 * property, cost, level and experience values. ResPhalanxSuits rows hold a name, level and count
 * requirements, buff IDs and a combat value. ResPhalanxBeast rows hold a name and front, back and
 * keep values. Single ints live in EvalueInit wrappers reached through m_value. The repeated int
 * fields addexp and buff pair a plain List<int>, which protobuf-net fills, with an EvalueListInt
 * built from it once it has contents, and their getters choose which list to return.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPhalanxSpace")]
  public partial class ResPhalanxSpace : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds decoded fields with tags not declared below; GetExtensionObject creates it on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    private EvalueInit _ID = new EvalueInit(0);		//ID
    private EvalueInit _prop = new EvalueInit(0);		//属性
    private EvalueInit _cost = new EvalueInit(0);		//石材消耗
    private EvalueInit _phalanx_level = new EvalueInit(0);		//晶石等级
    private EvalueInit _addition = new EvalueInit(0);		//基础加成
    private EvalueInit _need_exp = new EvalueInit(0);		//跨下一级所需经验(当前级别非满级有效)
	/// <summary>
	/// Receives the raw tag 7 values while it is empty; the addexp getter decides when
	/// _addexpEvalue takes over.
	/// </summary>
	private readonly List<int> _addexp = new List<int>();		//点晶升级消耗经验
    /// <summary>
    /// Starts with an empty m_value, and that emptiness is what the addexp getter tests before
    /// building it from _addexp.
    /// </summary>
    private EvalueListInt _addexpEvalue = new EvalueListInt();
		public ResPhalanxSpace()
				{
					
				}
		
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"prop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int prop
    {
      get { return _prop.m_value; }
      set { _prop.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cost
    {
      get { return _cost.m_value; }
      set { _cost.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"phalanx_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int phalanx_level
    {
      get { return _phalanx_level.m_value; }
      set { _phalanx_level.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"addition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int addition
    {
      get { return _addition.m_value; }
      set { _addition.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"need_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int need_exp
    {
      get { return _need_exp.m_value; }
      set { _need_exp.m_value = (value); }
    }
    /// <summary>
    /// Repeated ints without IsRequired or packing, so each value is written under its own tag 7
    /// header; an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"addexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> addexp
    {
      get
      {
    	// While _addexp is empty the getter returns _addexp itself, so anything appended to the
    	// result goes into _addexp.
    	if (_addexp.Count == 0) return _addexp;
        // Once _addexp has values, the first read that finds _addexpEvalue.m_value empty builds a
        // new EvalueListInt from _addexp. Later reads return that m_value for as long as it stays
        // non-empty. After decoding 10, 20 and 30, for example, the first read builds the wrapper
        // and the next reads return its list.
        if(_addexpEvalue.m_value.Count == 0)
    		_addexpEvalue = new EvalueListInt(_addexp);
    	return _addexpEvalue.m_value;
      }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPhalanxSpaceList")]
  public partial class ResPhalanxSpaceList : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Rows are appended through the getter in input order; nothing here orders them by
    /// phalanx_level.
    /// </summary>
    private readonly List<ResPhalanxSpace> _list = new List<ResPhalanxSpace>();
		public ResPhalanxSpaceList()
				{
					
				}
		
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ResPhalanxSpace> list
    {
      get { return _list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
		
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPhalanxSuits")]
  public partial class ResPhalanxSuits : global::ProtoBuf.IExtensible
  {
    private string _name;
    private global::ProtoBuf.IExtension extensionObject;
    private EvalueInit _ID = new EvalueInit(0);		//ID
    private EvalueInit _card_level = new EvalueInit(0);		//所需等级
    private EvalueInit _card_count = new EvalueInit(0);		//所需内卡数量
	/// <summary>
	/// Uses the same two-list scheme as addexp: raw buff IDs from tag 5 collect here while the list
	/// is empty.
	/// </summary>
	private readonly List<int> _buff = new List<int>();		//buffID
    /// <summary>
    /// Empty until the buff getter first finds _buff non-empty, then rebuilt from _buff whenever
    /// its m_value is found empty.
    /// </summary>
    private EvalueListInt _buffEvalue = new EvalueListInt();
    private EvalueInit _combat = new EvalueInit(0);		//战力
		public ResPhalanxSuits()
				{
					
				}
		
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
		
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"card_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int card_level
    {
      get { return _card_level.m_value; }
      set { _card_level.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"card_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int card_count
    {
      get { return _card_count.m_value; }
      set { _card_count.m_value = (value); }
    }
    [global::ProtoBuf.ProtoMember(5, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> buff
    {
      get
      {
    	// Mirrors the addexp getter. An empty _buff is returned directly; otherwise a new
    	// EvalueListInt is built from _buff on any read that finds _buffEvalue.m_value empty, and
    	// its m_value is returned.
    	if (_buff.Count == 0) return _buff;
        if(_buffEvalue.m_value.Count == 0)
    		_buffEvalue = new EvalueListInt(_buff);
    	return _buffEvalue.m_value;
      }
    }
		
    /// <summary>
    /// Required, so a combat value of 0 is still written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"combat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int combat
    {
      get { return _combat.m_value; }
      set { _combat.m_value = (value); }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPhalanxSuitsList")]
  public partial class ResPhalanxSuitsList : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Filled by appending through the getter; duplicate IDs are kept as separate rows.
    /// </summary>
    private readonly List<ResPhalanxSuits> _list = new List<ResPhalanxSuits>();
		public ResPhalanxSuitsList()
				{
					
				}
		
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ResPhalanxSuits> list
    {
      get { return _list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
		
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPhalanxBeast")]
  public partial class ResPhalanxBeast : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Strings are stored directly, not in an EvalueInit, and stay null until set or decoded.
    /// </summary>
    private string _name;
    private global::ProtoBuf.IExtension extensionObject;
    private EvalueInit _ID = new EvalueInit(0);		//ID
    /// <summary>
    /// front, back and keep are plain ints at tags 3 to 5; nothing in this class relates them to
    /// each other.
    /// </summary>
    private EvalueInit _front = new EvalueInit(0);		//前排效果
    private EvalueInit _back = new EvalueInit(0);		//后排效果
    private EvalueInit _keep = new EvalueInit(0);		//自动增益
		public ResPhalanxBeast()
				{
					
				}
		
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
		
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"front", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int front
    {
      get { return _front.m_value; }
      set { _front.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"back", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int back
    {
      get { return _back.m_value; }
      set { _back.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"keep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int keep
    {
      get { return _keep.m_value; }
      set { _keep.m_value = (value); }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPhalanxBeastList")]
  public partial class ResPhalanxBeastList : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Decoded rows are appended here through the getter and keep their input order.
    /// </summary>
    private readonly List<ResPhalanxBeast> _list = new List<ResPhalanxBeast>();
		public ResPhalanxBeastList()
				{
					
				}
		
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ResPhalanxBeast> list
    {
      get { return _list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
