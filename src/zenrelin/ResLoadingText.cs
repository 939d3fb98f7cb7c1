/*
 * Declares a protobuf-net row with an integer ID and two text fields, and a wrapper that lists
 * rows under repeated tag 1. Only the ID goes through an EvalueInit. Title and information are
 * plain string fields.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

namespace zenrelin
{
    [global::System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"ResLoadingText")]
    public class ResLoadingText : IExtensible
    {
	    private EvalueInit _ID = new EvalueInit(0);
	    
	    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
	    public int ID
	    {
		    get { return _ID.m_value; }
		    set { _ID.m_value = value;}
	    }	
	    
	    /// <summary>
	    /// Null until assigned or read from tag 2, so code that reads title has to allow for null.
	    /// </summary>
	    private string _title;
	    
	    [ProtoMember(2, IsRequired = true, Name = @"title", DataFormat = DataFormat.Default)]
	    public string title
	    {
		    get { return _title; }
		    set { _title = value;}
	    }	
	    
	    private string _information;
	    
	    /// <summary>
	    /// The default format writes the string as length-prefixed UTF-8.
	    /// </summary>
	    [ProtoMember(3, IsRequired = true, Name = @"information", DataFormat = DataFormat.Default)]
	    public string information
	    {
		    get { return _information; }
		    set { _information = value;}
	    }	
	            
	    private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

	[global::System.Serializable]
	[ProtoBuf.ProtoContract(Name = @"ResLoadingTextList")]
	public class ResLoadingTextList : IExtensible
	{
		/// <summary>
		/// The getter returns this one instance, so adding or clearing rows through it changes what
		/// gets serialized. The field itself is never reassigned.
		/// </summary>
		private readonly List<zenrelin.ResLoadingText> _list = new List<zenrelin.ResLoadingText>();

		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<zenrelin.ResLoadingText> list
		{
			get { return _list; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
