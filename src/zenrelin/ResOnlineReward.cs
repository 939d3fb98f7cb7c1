/*
 * Declares protobuf-net contracts for reward rows keyed by a composite ResOnlineRewardID, for
 * shooting rows with lists of award entries, and list wrappers for both tables. ResOnlineRewardID
 * overrides equality and hashing over its two integers so it can serve as a dictionary or set key.
 * ResOnlineReward exposes its integer list through a getter that switches storage once data is
 * present. Integers sit inside EvalueInit holders and are reached through m_value throughout.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

namespace zenrelin
{
	[global::System.Serializable]
	[ProtoBuf.ProtoContract(Name = @"ResOnlineRewardID")]
	public class ResOnlineRewardID : IExtensible
	{
		/// <summary>
		/// Declared without an access modifier, so it is private like the other holders.
		/// </summary>
		EvalueInit _id = new EvalueInit(0);
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value;}
			set { _id.m_value = value; }
		}

		EvalueInit _index = new EvalueInit(0);
		[ProtoMember(2, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
		public int index
		{
			get { return _index.m_value;}
			set { _index.m_value = value; }
		}
		
		/// <summary>
		/// Writing other constructors removes the implicit parameterless one. This keeps one so an
		/// empty key can still be created, which protobuf-net needs by default when it builds
		/// objects.
		/// </summary>
		public ResOnlineRewardID()
		{
		}
		
		/// <summary>
		/// Assigns through the properties, so lv_ lands in id and qua_ in index.
		/// </summary>
		public ResOnlineRewardID(int lv_, int qua_)
		{
			id = lv_;
			index = qua_;
		}
		
		/// <summary>
		/// The casts truncate toward zero: (2.9, -1.5) gives id 2 and index -1.
		/// </summary>
		public ResOnlineRewardID(double lv_, double qua_)
		{
			id = (int)lv_;
			index = (int)qua_;
		}

		/// <summary>
		/// Packs both parts into one int: id 3 and index 7 give 3007. Pairs with an index outside 0
		/// to 999 can share a hash; for example, (1, 1000) and (2, 0) both give 2000, and Equals
		/// still tells them apart. Both parts are mutable, so a key must not change while it is
		/// stored in a hash-based collection.
		/// </summary>
		public override int GetHashCode()
		{
			return id * 1000 + index;
		}
		
		/// <summary>
		/// Compares the two parts only. obj must not be null, since its members are read without a
		/// check.
		/// </summary>
		public bool Equals(ResOnlineRewardID obj)
		{
			return obj.id == id && obj.index == index;
		}
		
		/// <summary>
		/// Screens out null and other types before calling the typed overload. A missing or
		/// mismatched object therefore compares unequal instead of throwing.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			if (obj == null)
				return false;
			
			ResOnlineRewardID objAsResOnlineReward = obj as ResOnlineRewardID;
			
			if (objAsResOnlineReward == null)
				return false;
			else
				return Equals(objAsResOnlineReward);
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
    [global::System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"ResOnlineReward")]
    public class ResOnlineReward : IExtensible
    {
	    /// <summary>
	    /// A nested message written under tag 1. It stays null until assigned or read.
	    /// </summary>
	    private ResOnlineRewardID _ID;
	    
	    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.Default)]
	    public ResOnlineRewardID ID
	    {
		    get { return _ID; }
		    set { _ID = value;}
	    }	
	    
	    private readonly List<int> _param = new List<int>();
	    /// <summary>
	    /// A holder built from _param once the raw list has data. The param getter decides which of
	    /// the two lists is handed out.
	    /// </summary>
	    private EvalueListInt _paramEvalue = new EvalueListInt();
	    [ProtoMember(2, Name = @"param", DataFormat = DataFormat.TwosComplement)]
	    public List<int> param
	    {
		    // While _param is empty, the raw list itself is returned, so deserialized values are
		    // appended there. Once _param has entries, the first call with an empty holder builds
		    // _paramEvalue from _param, and later calls return its m_value. For example, after
		    // values 5 and 8 are read, the next call builds the holder from them, and its m_value
		    // is returned from then on.
		    get 
		    {
			    if(_param.Count == 0)
				    return _param;
			    
			    // Rebuilds only while the holder is empty, so a holder with content is kept across
			    // calls.
			    if(_paramEvalue.m_value.Count == 0)
				    _paramEvalue = new EvalueListInt(_param);
		        
			    return _paramEvalue.m_value;
		    }
	    }
	    
	    /// <summary>
	    /// The list is readonly and has only a getter, so rewards read from tag 3 are appended to
	    /// this instance.
	    /// </summary>
	    private readonly List<zenrelin.Reward> _item = new List<zenrelin.Reward>();
	    [ProtoMember(3, Name = @"item", DataFormat = DataFormat.Default)]
	    public List<zenrelin.Reward> item
	    {
		    get { return _item; }
	    }
	    
	    private EvalueInit _type = new EvalueInit(0);
	    
	    [ProtoMember(4, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
	    public int type
	    {
		    get { return _type.m_value; }
		    set { _type.m_value = value;}
	    }	
	    
	    private EvalueInit _day = new EvalueInit(0);
	    
	    [ProtoMember(5, IsRequired = true, Name = @"day", DataFormat = DataFormat.TwosComplement)]
	    public int day
	    {
		    get { return _day.m_value; }
		    set { _day.m_value = value;}
	    }	
	    
	    private EvalueInit _value = new EvalueInit(0);
	    
	    [ProtoMember(6, IsRequired = true, Name = @"value", DataFormat = DataFormat.TwosComplement)]
	    public int value
	    {
		    get { return _value.m_value; }
		    set { _value.m_value = value;}
	    }	
	    
	    private string _openday;
	    
	    [ProtoMember(7, IsRequired = true, Name = @"openday", DataFormat = DataFormat.Default)]
	    public string openday
	    {
		    get { return _openday; }
		    set { _openday = value;}
	    }	
	    
	    private string _name;
	    
	    [ProtoMember(8, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
	    public string name
	    {
		    get { return _name; }
		    set { _name = value;}
	    }	
	    
	    private EvalueInit _rank = new EvalueInit(0);
	    
	    [ProtoMember(9, IsRequired = true, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
	    public int rank
	    {
		    get { return _rank.m_value; }
		    set { _rank.m_value = value;}
	    }	
	    
	    private string _subtitle;
	    
	    [ProtoMember(10, IsRequired = true, Name = @"subtitle", DataFormat = DataFormat.Default)]
	    public string subtitle
	    {
		    get { return _subtitle; }
		    set { _subtitle = value;}
	    }	
	    
	    private string _describe;
	    
	    [ProtoMember(11, IsRequired = true, Name = @"describe", DataFormat = DataFormat.Default)]
	    public string describe
	    {
		    get { return _describe; }
		    set { _describe = value;}
	    }	
	    
	    private EvalueInit _reward_day = new EvalueInit(0);
	    
	    [ProtoMember(12, IsRequired = true, Name = @"reward_day", DataFormat = DataFormat.TwosComplement)]
	    public int reward_day
	    {
		    get { return _reward_day.m_value; }
		    set { _reward_day.m_value = value;}
	    }	
	    
	    private string _time_begin;
	    
	    [ProtoMember(13, IsRequired = true, Name = @"time_begin", DataFormat = DataFormat.Default)]
	    public string time_begin
	    {
		    get { return _time_begin; }
		    set { _time_begin = value;}
	    }	
	    
	    /// <summary>
	    /// Repeated strings under tag 14. Like the other lists, it is never null and is filled in
	    /// place.
	    /// </summary>
	    private readonly List<string> _str_param = new List<string>();
	    
	    [ProtoMember(14, Name = @"str_param", DataFormat = DataFormat.Default)]
	    public List<string> str_param
	    {
		    get { return _str_param; }
	    }
	            
	    private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable]
	[ProtoBuf.ProtoContract(Name = @"ShootAward")]
	public class ShootAward : IExtensible
	{
		private EvalueInit _num = new EvalueInit(0);
		
		[ProtoMember(1, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num.m_value; }
			set { _num.m_value = value;}
		}
		
		private EvalueInit _rate = new EvalueInit(0);
		
		[ProtoMember(2, IsRequired = true, Name = @"rate", DataFormat = DataFormat.TwosComplement)]
		public int rate
		{
			get { return _rate.m_value; }
			set { _rate.m_value = value;}
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    
    [global::System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"ResShoot")]
    public class ResShoot : IExtensible
    {
	    private EvalueInit _ID = new EvalueInit(0);
	    
	    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
	    public int ID
	    {
		    get { return _ID.m_value; }
		    set { _ID.m_value = value;}
	    }	
	    
	    private EvalueInit _consume = new EvalueInit(0);
	    
	    [ProtoMember(2, IsRequired = true, Name = @"consume", DataFormat = DataFormat.TwosComplement)]
	    public int consume
	    {
		    get { return _consume.m_value; }
		    set { _consume.m_value = value;}
	    }	
	    
	    /// <summary>
	    /// Entries from repeated tag 3 are appended here in wire order, so their order matches the
	    /// data.
	    /// </summary>
	    private readonly List<ShootAward> _award = new List<ShootAward>();
	    
	    [ProtoMember(3, Name = @"award", DataFormat = DataFormat.Default)]
	    public List<ShootAward> award
	    {
		    get { return _award; }
	    }
	            
	    private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable]
	[ProtoBuf.ProtoContract(Name = @"ResShootList")]
  	public class ResShootList : IExtensible
  	{
    	/// <summary>
    	/// Holds ResShoot rows as repeated tag 1. The list is never null and is filled in place.
    	/// </summary>
    	private readonly List<zenrelin.ResShoot> _list = new List<zenrelin.ResShoot>();
 	   	
    	[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
    	public List<zenrelin.ResShoot> list
    	{
      		get { return _list; }
    	}

		private IExtension extensionObject;
	  	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    	{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

	[global::System.Serializable]
	[ProtoBuf.ProtoContract(Name = @"ResOnlineRewardList")]
	public class ResOnlineRewardList : IExtensible
	{
		/// <summary>
		/// Rows are kept in the order read; nothing here indexes them by their ID.
		/// </summary>
		private readonly List<zenrelin.ResOnlineReward> _list = new List<zenrelin.ResOnlineReward>();

		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<zenrelin.ResOnlineReward> list
		{
			get { return _list; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
