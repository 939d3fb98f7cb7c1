/*
 * Defines protobuf-net contracts for one Affairs record, and for a ResAffairsList that carries a
 * repeated list of them under tag 1. Each int and float member sits in an Evalue wrapper that is
 * created when the field is declared and is read or written through its m_value. Property access
 * therefore never meets a null wrapper. The two int-list members use a getter that returns the raw
 * list while it is empty and a lazily built EvalueListInt once it holds entries. Unknown wire
 * fields are held in an extension object, so they survive a decode and re-encode.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
	[Serializable, ProtoContract(Name="Affairs")]
	public class Affairs : IExtensible
	{
		/// <summary>
		/// Unlike the wrapped numbers, the reference-typed members start as null and stay null
		/// until they are assigned or decoded.
		/// </summary>
		private string _monsterName;
		private string _monsterModel;
		private ResRTMonsterID _rtmonsterID;
		private IExtension extensionObject;
		private EvalueInit _ID = new EvalueInit(0);
		private EvalueInit _itemsstore = new EvalueInit(0);
		private EvalueInit _attain = new EvalueInit(0);
		private EvalueInit _rrate = new EvalueInit(0);
		private readonly List<int> _affairs = new List<int>();
		/// <summary>
		/// The affairs getter builds this from _affairs when it reads a non-empty _affairs list,
		/// and it replaces the wrapper again whenever the wrapper's m_value is found empty.
		/// </summary>
		private EvalueListInt _affairsEvalue = new EvalueListInt();
		private readonly List<int> _rate = new List<int>();
		private EvalueListInt _rateEvalue = new EvalueListInt();
		private EvalueInit _monsterID = new EvalueInit(0);
		private EvalueFloat _scale = new EvalueFloat(0f);
		private EvalueInit _necessityID = new EvalueInit(0);
		private EvalueInit _nctNum = new EvalueInit(0);
		/// <summary>
		/// IsRequired makes protobuf-net write this tag even when the value is 0. TwosComplement
		/// encodes it as a plain varint, so a negative value takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		[ProtoMember(2, IsRequired=true, Name=@"itemsstore", DataFormat = DataFormat.TwosComplement)]
		public int itemsstore
		{
			get { return _itemsstore.m_value; }
			set { _itemsstore.m_value = value; }
		}

		[ProtoMember(3, IsRequired=true, Name=@"attain", DataFormat = DataFormat.TwosComplement)]
		public int attain
		{
			get { return _attain.m_value; }
			set { _attain.m_value = value; }
		}

		[ProtoMember(4, IsRequired=true, Name=@"rrate", DataFormat = DataFormat.TwosComplement)]
		public int rrate
		{
			get { return _rrate.m_value; }
			set { _rrate.m_value = value; }
		}
		
		[ProtoMember(5, Name=@"affairs", DataFormat = DataFormat.TwosComplement)]
		public List<int> affairs
		{
			 // The property has no setter, so the serializer works on whatever list this getter
			 // returns. Example: with _affairs empty, it returns _affairs itself. Once _affairs
			 // holds [3, 5], the next read finds the wrapper empty, builds a new EvalueListInt
			 // from _affairs and returns its m_value. Later reads keep returning that m_value
			 // while it stays non-empty.
			 get { 
					if (_affairs.Count == 0)
					{
						return _affairs;
					}
		
					if (_affairsEvalue.m_value.Count == 0)
					{
						_affairsEvalue = new EvalueListInt(_affairs);
					}

					return _affairsEvalue.m_value;
					}
		}
		
		[ProtoMember(6, Name=@"rate", DataFormat = DataFormat.TwosComplement)]
		public List<int> rate
		{
			 // Follows the same two-stage read as affairs, using _rate and _rateEvalue.
			 get { 
					if (_rate.Count == 0)
					{
						return _rate;
					}
		
					if (_rateEvalue.m_value.Count == 0)
					{
						_rateEvalue = new EvalueListInt(_rate);
					}

					return _rateEvalue.m_value;
					}
		}

		[ProtoMember(7, IsRequired=true, Name=@"monsterID", DataFormat = DataFormat.TwosComplement)]
		public int monsterID
		{
			get { return _monsterID.m_value; }
			set { _monsterID.m_value = value; }
		}

		[ProtoMember(8, IsRequired=true, Name=@"monsterName", DataFormat = DataFormat.Default)]
		public string monsterName
		{
			get { return _monsterName; }
			set { _monsterName = value; }
		}

		[ProtoMember(9, IsRequired=true, Name=@"monsterModel", DataFormat = DataFormat.Default)]
		public string monsterModel
		{
			get { return _monsterModel; }
			set { _monsterModel = value; }
		}

		/// <summary>
		/// FixedSize writes the float as four raw bytes rather than as a varint.
		/// </summary>
		[ProtoMember(10, IsRequired=true, Name=@"scale", DataFormat = DataFormat.FixedSize)]
		public float scale
		{
			get { return _scale.m_value; }
			set { _scale.m_value = value; }
		}

		[ProtoMember(11, IsRequired=true, Name=@"rtmonsterID", DataFormat = DataFormat.Default)]
		public ResRTMonsterID rtmonsterID
		{
			get { return _rtmonsterID; }
			set { _rtmonsterID = value; }
		}

		[ProtoMember(12, IsRequired=true, Name=@"necessityID", DataFormat = DataFormat.TwosComplement)]
		public int necessityID
		{
			get { return _necessityID.m_value; }
			set { _necessityID.m_value = value; }
		}

		[ProtoMember(13, IsRequired=true, Name=@"nctNum", DataFormat = DataFormat.TwosComplement)]
		public int nctNum
		{
			get { return _nctNum.m_value; }
			set { _nctNum.m_value = value; }
		}
		/// <summary>
		/// Creates the extension store only when createIfMissing is true; otherwise it can return
		/// null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="ResAffairsList")]
	public class ResAffairsList : IExtensible
	{
		private IExtension extensionObject;
		
		private readonly List<Affairs> _list = new List<Affairs>();
		/// <summary>
		/// The list is get-only, so decoded entries are appended to _list, and callers change its
		/// contents rather than assign a new list.
		/// </summary>
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<Affairs> list
		{ 
			get { return _list; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
