/*
 * Declares a protobuf-net contract for one row of eleven integer settings and a wrapper that lists
 * rows under tag 1. The settings include points needed, a base number, several rates, an item
 * maximum and a drop id. Every field is an EvalueInit reached through m_value, with tags 1 to 11
 * in declaration order. Nothing here checks relations between fields, such as a rate against a
 * maximum; the values are stored exactly as read.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

namespace zenrelin
{
	[global::System.Serializable]
	[ProtoBuf.ProtoContract(Name = @"ResRobotRate")]
	public class ResRobotRate : IExtensible
	{
	    /// <summary>
	    /// Each holder is created with 0 in its field initializer, so a row built in code has a
	    /// holder before any setter runs.
	    /// </summary>
	    private EvalueInit _ID = new EvalueInit(0);
	    
	    /// <summary>
	    /// A required tag with plain varint encoding: it is written even at its default, and a
	    /// negative number takes ten bytes.
	    /// </summary>
	    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
	    public int ID
	    {
		    get { return _ID.m_value; }
		    set { _ID.m_value = value;}
	    }	
	    
	    private EvalueInit _PointsNeed = new EvalueInit(0);
	    
	    [ProtoMember(2, IsRequired = true, Name = @"PointsNeed", DataFormat = DataFormat.TwosComplement)]
	    public int PointsNeed
	    {
		    get { return _PointsNeed.m_value; }
		    set { _PointsNeed.m_value = value;}
	    }	
	    
	    private EvalueInit _basicnum = new EvalueInit(0);
	    
	    [ProtoMember(3, IsRequired = true, Name = @"basicnum", DataFormat = DataFormat.TwosComplement)]
	    public int basicnum
	    {
		    get { return _basicnum.m_value; }
		    set { _basicnum.m_value = value;}
	    }	
	    
	    private EvalueInit _itemrate = new EvalueInit(0);
	    
	    [ProtoMember(4, IsRequired = true, Name = @"itemrate", DataFormat = DataFormat.TwosComplement)]
	    public int itemrate
	    {
		    get { return _itemrate.m_value; }
		    set { _itemrate.m_value = value;}
	    }	
	    
	    private EvalueInit _robot = new EvalueInit(0);
	    
	    [ProtoMember(5, IsRequired = true, Name = @"robot", DataFormat = DataFormat.TwosComplement)]
	    public int robot
	    {
		    get { return _robot.m_value; }
		    set { _robot.m_value = value;}
	    }	
	    
	    private EvalueInit _robotrate = new EvalueInit(0);
	    
	    [ProtoMember(6, IsRequired = true, Name = @"robotrate", DataFormat = DataFormat.TwosComplement)]
	    public int robotrate
	    {
		    get { return _robotrate.m_value; }
		    set { _robotrate.m_value = value;}
	    }	
	    
	    private EvalueInit _itemmax = new EvalueInit(0);
	    
	    [ProtoMember(7, IsRequired = true, Name = @"itemmax", DataFormat = DataFormat.TwosComplement)]
	    public int itemmax
	    {
		    get { return _itemmax.m_value; }
		    set { _itemmax.m_value = value;}
	    }	
	    
	    /// <summary>
	    /// Stored as an int, not a bool; nothing in this class limits it to 0 or 1.
	    /// </summary>
	    private EvalueInit _isapplytherule = new EvalueInit(0);
	    
	    [ProtoMember(8, IsRequired = true, Name = @"isapplytherule", DataFormat = DataFormat.TwosComplement)]
	    public int isapplytherule
	    {
		    get { return _isapplytherule.m_value; }
		    set { _isapplytherule.m_value = value;}
	    }	
	    
	    /// <summary>
	    /// dropId is just a number here; no lookup happens in this class.
	    /// </summary>
	    private EvalueInit _dropId = new EvalueInit(0);
	    
	    [ProtoMember(9, IsRequired = true, Name = @"dropId", DataFormat = DataFormat.TwosComplement)]
	    public int dropId
	    {
		    get { return _dropId.m_value; }
		    set { _dropId.m_value = value;}
	    }	
	    
	    /// <summary>
	    /// Also a plain int, with the same lack of range check as isapplytherule.
	    /// </summary>
	    private EvalueInit _iscastbyrank = new EvalueInit(0);
	    
	    [ProtoMember(10, IsRequired = true, Name = @"iscastbyrank", DataFormat = DataFormat.TwosComplement)]
	    public int iscastbyrank
	    {
		    get { return _iscastbyrank.m_value; }
		    set { _iscastbyrank.m_value = value;}
	    }	
	    
	    /// <summary>
	    /// This is the last tag, 11. A new field added to this contract needs a tag that is not
	    /// already used above.
	    /// </summary>
	    private EvalueInit _rbItemrate = new EvalueInit(0);
	    
	    [ProtoMember(11, IsRequired = true, Name = @"rbItemrate", DataFormat = DataFormat.TwosComplement)]
	    public int rbItemrate
	    {
		    get { return _rbItemrate.m_value; }
		    set { _rbItemrate.m_value = value;}
	    }	
	            
	    private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable]
	[ProtoBuf.ProtoContract(Name = @"ResRobotRateList")]
  	public class ResRobotRateList : IExtensible
  	{
    	/// <summary>
    	/// The list is readonly and has only a getter, so rows are appended in wire order and the
    	/// list is never null.
    	/// </summary>
    	private readonly List<zenrelin.ResRobotRate> _list = new List<zenrelin.ResRobotRate>();
 	   	
    	[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
    	public List<zenrelin.ResRobotRate> list
    	{
      		get { return _list; }
    	}

		private IExtension extensionObject;
	  	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    	{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
