/*
 * Holds award table rows as protobuf-net contracts. AwardItemItem is an id/num pair. AwardItem is
 * one row with titles, an icon, level gates, a list of AwardItemItem and an optional single
 * AwardItemItem. ResAwarditemList gathers the rows at tag 1. Every int property keeps its value in
 * an EvalueInit field and reads and writes it through m_value. Only AwardItemItem adds value
 * equality on id and num, so two pairs with the same numbers compare equal and hash alike in sets
 * and dictionaries.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwardItemItem")]
  public partial class AwardItemItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds any decoded fields whose tags match no member here; GetExtensionObject creates it on
    /// demand when asked to.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    private EvalueInit _id = new EvalueInit(0);		//ID
    private EvalueInit _num = new EvalueInit(0);		//数量
		public AwardItemItem()
				{
					
				}
		
    /// <summary>
    /// Tag 1 with IsRequired, so it is written even when 0; TwosComplement writes a plain varint,
    /// so a negative id takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = (value); }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
	/// <summary>
	/// Assigns through the properties, so the values land in the EvalueInit wrappers just as
	/// decoded values do.
	/// </summary>
	public AwardItemItem(int attr_id, int attr_num)
	{
	    id = attr_id;
	    num = attr_num;
	}

	/// <summary>
	/// Uses only id and num, matching Equals; id 5 and num 3 give 5003. Different pairs can share a
	/// hash, such as (1, 1000) and (2, 0), both 2000, and Equals then tells them apart. Changing id
	/// or num while an instance is a key in a hash set or dictionary changes its hash, and the
	/// collection can no longer find it.
	/// </summary>
	public override int GetHashCode()
	{
	    return id * 1000 + num;
	}

	/// <summary>
	/// Expects a non-null argument; the object overload screens out null before it calls this one.
	/// </summary>
	public bool Equals(AwardItemItem obj)
	{
		return obj.id == id && obj.num == num;
	}

	public override bool Equals(System.Object obj)
	{
		if (obj == null)
		{
			return false;
		}

		// The as cast gives null for any other type, and that case counts as not equal.
		AwardItemItem a = obj as AwardItemItem;
		if (a == null)
		{
			return false;
		}

		return Equals(a);
	}
  }
	
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwardItem")]
  public partial class AwardItem : global::ProtoBuf.IExtensible
  {
    private string _maintitle;
    private string _subtitle;
    private string _ico;
    /// <summary>
    /// Null until set. With IsRequired false and a null DefaultValue, it is left out of the output
    /// while it stays null.
    /// </summary>
    private AwardItemItem _needitem = null;
    private global::ProtoBuf.IExtension extensionObject;
    private EvalueInit _ID = new EvalueInit(0);		//ID
    private EvalueInit _openlevel = new EvalueInit(0);		//开放等级
    private EvalueInit _openviplevel = new EvalueInit(0);		//开放贵族等级
	private readonly List<AwardItemItem> _item = new List<AwardItemItem>();		//组合
    private EvalueInit _timelimit = new EvalueInit(0);		//是否热销
		public AwardItem()
				{
					
				}
		
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maintitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string maintitle
    {
      get { return _maintitle; }
      set { _maintitle = value; }
    }
		
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"subtitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string subtitle
    {
      get { return _subtitle; }
      set { _subtitle = value; }
    }
		
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ico", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ico
    {
      get { return _ico; }
      set { _ico = value; }
    }
		
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"openlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openlevel
    {
      get { return _openlevel.m_value; }
      set { _openlevel.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"openviplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openviplevel
    {
      get { return _openviplevel.m_value; }
      set { _openviplevel.m_value = (value); }
    }
    /// <summary>
    /// There is no setter, so protobuf-net appends decoded entries to this same list; it starts
    /// empty and is never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AwardItemItem> item
    {
      get { return _item; }
    }
		
    /// <summary>
    /// Optional field: with DefaultValue 0, a value of 0 is not written, and an absent field reads
    /// back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"timelimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int timelimit
    {
      get { return _timelimit.m_value; }
      set { _timelimit.m_value = (value); }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"needitem", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(AwardItemItem))]
    public AwardItemItem needitem
    {
      get { return _needitem; }
      set { _needitem = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResAwarditemList")]
  public partial class ResAwarditemList : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private readonly List<AwardItem> _list = new List<AwardItem>();
		public ResAwarditemList()
				{
					
				}
		
    /// <summary>
    /// Rows stay in decoded order; nothing here sorts them or checks their IDs for duplicates.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AwardItem> list
    {
      get { return _list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
