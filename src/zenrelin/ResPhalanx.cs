/*
 * Declares a protobuf-net contract for one row and a wrapper that lists rows under tag 1. The row
 * holds ID, name, place count, space level, a cost id and count, an attribute list, combat and an
 * order string. Integers sit in EvalueInit holders. The attr list is handed out through a getter
 * that swaps to an EvalueListInt holder once the raw list has data.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

namespace zenrelin
{
    [global::System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"ResPhalanx")]
    public class ResPhalanx : IExtensible
    {
	    private EvalueInit _ID = new EvalueInit(0);

	    [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
	    public int ID
	    {
		    get { return _ID.m_value; }
		    set { _ID.m_value = value;}
	    }

	    private string _name;

	    [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
	    public string name
	    {
		    get { return _name; }
		    set { _name = value;}
	    }

	    private EvalueInit _place_count = new EvalueInit(0);

	    [ProtoMember(3, IsRequired = true, Name = @"place_count", DataFormat = DataFormat.TwosComplement)]
	    public int place_count
	    {
		    get { return _place_count.m_value; }
		    set { _place_count.m_value = value;}
	    }

	    private EvalueInit _need_space_level = new EvalueInit(0);

	    [ProtoMember(4, IsRequired = true, Name = @"need_space_level", DataFormat = DataFormat.TwosComplement)]
	    public int need_space_level
	    {
		    get { return _need_space_level.m_value; }
		    set { _need_space_level.m_value = value;}
	    }

	    private EvalueInit _costid = new EvalueInit(0);

	    [ProtoMember(5, IsRequired = true, Name = @"costid", DataFormat = DataFormat.TwosComplement)]
	    public int costid
	    {
		    get { return _costid.m_value; }
		    set { _costid.m_value = value;}
	    }

	    private EvalueInit _costnum = new EvalueInit(0);

	    [ProtoMember(6, IsRequired = true, Name = @"costnum", DataFormat = DataFormat.TwosComplement)]
	    public int costnum
	    {
		    get { return _costnum.m_value; }
		    set { _costnum.m_value = value;}
	    }

	    private readonly List<int> _attr = new List<int>();
	    /// <summary>
	    /// Stays as created until attr is read while _attr holds data.
	    /// </summary>
	    private EvalueListInt _attrEvalue = new EvalueListInt();

	    [ProtoMember(7, Name = @"attr", DataFormat = DataFormat.TwosComplement)]
	    public List<int> attr
	    {
		    // An empty _attr is returned as is, which lets deserialization append into it. Once
		    // _attr holds values, the first read with an empty holder builds _attrEvalue from
		    // _attr, and that holder's m_value is returned from then on. For example, reading 10,
		    // 20 and 30 into _attr and then calling attr builds the holder once, and later calls
		    // reuse it.
		    get
		    {
			    if(_attr.Count == 0)
				    return _attr;

			    if(_attrEvalue.m_value.Count == 0)
				    _attrEvalue = new EvalueListInt(_attr);

			    return _attrEvalue.m_value;
		    }
	    }

	    private EvalueInit _combat = new EvalueInit(0);

	    [ProtoMember(8, IsRequired = true, Name = @"combat", DataFormat = DataFormat.TwosComplement)]
	    public int combat
	    {
		    get { return _combat.m_value; }
		    set { _combat.m_value = value;}
	    }

		/// <summary>
		/// Kept as one string under tag 9. Any structure inside it is left to the code that reads
		/// it.
		/// </summary>
		private string _orderList;

	    [ProtoMember(9, IsRequired = true, Name = @"orderList", DataFormat = DataFormat.Default)]
	    public string orderList
	    {
		    get { return _orderList; }
		    set { _orderList = value;}
	    }

	    private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable]
	[ProtoBuf.ProtoContract(Name = @"ResPhalanxList")]
	public class ResPhalanxList : IExtensible
	{
		/// <summary>
		/// Never null; rows read from tag 1 are appended to this instance.
		/// </summary>
		private readonly List<zenrelin.ResPhalanx> _list = new List<zenrelin.ResPhalanx>();

		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<zenrelin.ResPhalanx> list
		{
			get { return _list; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
