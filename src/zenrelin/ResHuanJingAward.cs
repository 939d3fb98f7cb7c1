/*
 * Declares a protobuf-net contract for one award row. ID, level, score and cheatscore are integers
 * held in EvalueInit holders, and prizeitem is a repeated list of Item messages. The properties
 * read and write m_value directly, so the holders are created up front and never replaced.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

namespace zenrelin
{
	[global::System.Serializable]
	[ProtoBuf.ProtoContract(Name = @"ResHuanJingAward")]
	public class ResHuanJingAward : IExtensible
	{
	    private EvalueInit _ID = new EvalueInit(0);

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
	    
	    private EvalueInit _score = new EvalueInit(0);
	    [ProtoMember(3, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
	    public int score
	    {
		    get { return _score.m_value; }
		    set { _score.m_value = value;}
	    }
	    
	    /// <summary>
	    /// The list has only a getter over a readonly field, so prizes read from tag 4 go into this
	    /// instance. Add entries through the getter.
	    /// </summary>
	    private readonly List<Item> _prizeitem = new List<Item>();
	    [ProtoMember(4, Name = @"prizeitem", DataFormat = DataFormat.Default)]
		public List<Item> prizeitem
		{
			get { return _prizeitem; }
		}
		
		private EvalueInit _cheatscore = new EvalueInit(0);
	    /// <summary>
	    /// Protobuf-net writes members in tag order, so this value follows every prize entry.
	    /// </summary>
	    [ProtoMember(5, IsRequired = true, Name = @"cheatscore", DataFormat = DataFormat.TwosComplement)]
	    public int cheatscore
	    {
		    get { return _cheatscore.m_value; }
		    set { _cheatscore.m_value = value;}
	    }
		             
	    private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
