/*
 * Declares protobuf-net contracts for one row type and a wrapper that carries rows as repeated tag
 * 1. Each integer lives inside an EvalueInit and is only touched through its m_value, so the
 * serializer and callers both go through the properties. The name string is a plain field. Fields
 * not declared in a contract are held by the extension object, so they survive a read and rewrite.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

namespace zenrelin
{
    [global::System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"ResGemsHoleItem")]
    public class ResGemsHoleItem : IExtensible
    {
	    private EvalueInit _ID = new EvalueInit(0);
	    
	    /// <summary>
	    /// IsRequired makes protobuf-net write this tag even when it holds the default.
	    /// TwosComplement writes a plain varint, so a negative value costs ten bytes.
	    /// </summary>
	    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
	    public int ID
	    {
		    get { return _ID.m_value; }
		    set { _ID.m_value = value;}
	    }	
	    
	    private EvalueInit _level = new EvalueInit(0);
	    
	    [ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
	    public int level
	    {
		    get { return _level.m_value; }
		    set { _level.m_value = value;}
	    }	
	    
	    private EvalueInit _cost = new EvalueInit(0);
	    
	    [ProtoMember(3, IsRequired = true, Name = @"cost", DataFormat = DataFormat.TwosComplement)]
	    public int cost
	    {
		    get { return _cost.m_value; }
		    set { _cost.m_value = value;}
	    }	
	    
	    private string _name;
	    
	    [ProtoMember(4, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
	    public string name
	    {
		    get { return _name; }
		    set { _name = value;}
	    }	
	    
	    private EvalueInit _type = new EvalueInit(0);
	    
	    [ProtoMember(5, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
	    public int type
	    {
		    get { return _type.m_value; }
		    set { _type.m_value = value;}
	    }	
	            
	    private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

	[global::System.Serializable]
	[ProtoBuf.ProtoContract(Name = @"ResGemsHoleList")]
	public class ResGemsHoleList : IExtensible
	{
		/// <summary>
		/// The list is readonly and has only a getter, so it is never null and deserialized rows
		/// are appended to this instance.
		/// </summary>
		private readonly List<zenrelin.ResGemsHoleItem> _list = new List<zenrelin.ResGemsHoleItem>();

		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<zenrelin.ResGemsHoleItem> list
		{
			get { return _list; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
