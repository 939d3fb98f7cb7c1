/*
 * Declares protobuf-net contracts for a weekly table and a wrapper that lists items under tag 1.
 * Each item pairs a two-part ID of month and week with a push id. The ID is a nested message, not
 * two columns on the item.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

namespace zenrelin
{
    [global::System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"ResWeekHotID")]
    public class ResWeekHotID : IExtensible
    {
	    /// <summary>
	    /// Month and week are plain ints; no range check is applied when they are set or read.
	    /// </summary>
	    private EvalueInit _month = new EvalueInit(0);
	    
	    [ProtoMember(1, IsRequired = true, Name = @"month", DataFormat = DataFormat.TwosComplement)]
	    public int month
	    {
		    get { return _month.m_value; }
		    set { _month.m_value = value;}
	    }	
	    
	    private EvalueInit _week = new EvalueInit(0);
	    
	    [ProtoMember(2, IsRequired = true, Name = @"week", DataFormat = DataFormat.TwosComplement)]
	    public int week
	    {
		    get { return _week.m_value; }
		    set { _week.m_value = value;}
	    }	
	            
	    private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
		[global::System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"ResWeekHotItem")]
    public class ResWeekHotItem : IExtensible
    {
	    /// <summary>
	    /// A nested message under tag 1, null until assigned or read. Unlike ResOnlineRewardID,
	    /// this key type has no equality or hash override, so two IDs with the same month and week
	    /// compare by reference.
	    /// </summary>
	    private ResWeekHotID _ID;
	    
	    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.Default)]
	    public ResWeekHotID ID
	    {
		    get { return _ID; }
		    set { _ID = value;}
	    }	
	    
	    /// <summary>
	    /// A required varint written even when it is 0.
	    /// </summary>
	    private EvalueInit _pushid = new EvalueInit(0);
	    
	    [ProtoMember(2, IsRequired = true, Name = @"pushid", DataFormat = DataFormat.TwosComplement)]
	    public int pushid
	    {
		    get { return _pushid.m_value; }
		    set { _pushid.m_value = value;}
	    }	
	            
	    private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

	[global::System.Serializable]
	[ProtoBuf.ProtoContract(Name = @"ResWeekHotList")]
	public class ResWeekHotList : IExtensible
	{
		/// <summary>
		/// Items stay in the order read, and the getter returns this one instance.
		/// </summary>
		private readonly List<zenrelin.ResWeekHotItem> _list = new List<zenrelin.ResWeekHotItem>();

		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<zenrelin.ResWeekHotItem> list
		{
			get { return _list; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
