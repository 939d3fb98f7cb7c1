/*
 * Declares protobuf-net message contracts for several resource tables. Each class whose name ends
 * in List wraps one repeated field of entries, and each entry class carries numbered fields. The
 * serializer creates instances through the parameterless constructors, appends decoded elements to
 * the get-only lists, and assigns scalar properties, whose integer values are stored in the
 * m_value of an EvalueInit wrapper. Every class implements IExtensible, so fields with tags a
 * class does not declare are kept in a per-instance extension object. BattlePrizeID is the only
 * type with value equality and hashing, and ResChengHao.buff is the only property with branching
 * logic in its getter.
 */
using System;
using System.Collections.Generic;

using zenrelin;

namespace zenrelin
{
	/// <summary>
	/// Top-level container whose single field, tag 1, carries the ResFuWenNumBuff entries; the
	/// contract Name is the message name protobuf-net uses when describing the schema.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResFuWenNumBuffList")]
	public class ResFuWenNumBuffList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts null and is filled lazily by Extensible.GetExtensionObject through the ref in the
		/// interface method below; it holds data read for unknown tags so that data is written back
		/// out on reserialization.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// protobuf-net calls this parameterless constructor to create instances while
		/// deserializing, so it must stay.
		/// </summary>
		public ResFuWenNumBuffList() {}
		
		/// <summary>
		/// Readonly and initialized here, so the list is never null; with no setter, the serializer
		/// adds decoded entries to this instance, and merging into an existing object appends to
		/// whatever is already there.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ResFuWenNumBuff> _list = new global::System.Collections.Generic.List<ResFuWenNumBuff>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResFuWenNumBuff> list
		{
			get { return _list; }
		}

		/// <summary>
		/// Explicit implementation; with createIfMissing false the helper can return null when no
		/// unknown fields were read, and with true it creates the extension and stores it into
		/// extensionObject through the ref.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Pair of type and rank that is both a nested message (the ID of ResBattlePrize) and a
	/// value-comparable key via the Equals and GetHashCode overrides below.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattlePrizeID")]
	public class BattlePrizeID : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		
		public BattlePrizeID() {}
		
			/// <summary>
			/// The integer lives in the wrapper's m_value, so the property never touches a plain
			/// int field; the wrapper is created here with 0 before any constructor body runs.
			/// </summary>
			private EvalueInit _type = new EvalueInit(0);
			/// <summary>
			/// IsRequired makes protobuf-net write the field even when it is 0; TwosComplement is
			/// plain varint encoding, so a negative value takes ten bytes on the wire.
			/// </summary>
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int type
			{
				get { return _type.m_value; }
				set { _type.m_value = value; }
			}
			private EvalueInit _rank = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int rank
			{
				get { return _rank.m_value; }
				set { _rank.m_value = value; }
			}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
		/// <summary>
		/// Inside this body the parameters _type and _rank shadow the backing fields of the same
		/// names, so the values go through the properties into the wrappers; assigning to _type
		/// here would only change the parameter.
		/// </summary>
		public BattlePrizeID(int _type, int _rank)
		{
			this.type = _type;
			this.rank = _rank;
		}
		
		/// <summary>
		/// Combines both fields so equal IDs hash alike, e.g. type 3 and rank 12 give 3012;
		/// distinct pairs can collide, as (1, 1000) and (2, 0) both give 2000, which Equals still
		/// tells apart. Since both fields are settable, changing them while the object is a
		/// dictionary key leaves it in the wrong bucket.
		/// </summary>
		public override int GetHashCode()
		{
			return this.type * 1000 + this.rank;
		}

		/// <summary>
		/// No == operator is overloaded, so obj != null is a reference check; a null argument
		/// returns false, otherwise both fields must match, the same fields GetHashCode uses.
		/// </summary>
		public bool Equals(BattlePrizeID obj)
		{
			return obj != null && obj.type == this.type && obj.rank == this.rank;
		}
		
		/// <summary>
		/// The class does not implement IEquatable&lt;BattlePrizeID&gt;, so default equality
		/// comparers in Dictionary and HashSet call this override, which forwards to the typed
		/// overload.
		/// </summary>
		public override bool Equals(Object obj)
		{
			if (obj == null)
				return false;
				
			// The as cast gives null for any object that is not a BattlePrizeID or a subclass of
			// it, so such arguments compare unequal instead of throwing.
			BattlePrizeID temp = obj as BattlePrizeID;
			if (temp == null)
				return false;
				
			return this.Equals(temp);
		}
		
	}
	
	/// <summary>
	/// Entry with three required integers, id, num and efficient, each kept in its own EvalueInit
	/// wrapper and written even when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattlePrizeItem")]
	public class BattlePrizeItem : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		
		public BattlePrizeItem() {}
		
			private EvalueInit _id = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int id
			{
				get { return _id.m_value; }
				set { _id.m_value = value; }
			}
			private EvalueInit _num = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int num
			{
				get { return _num.m_value; }
				set { _num.m_value = value; }
			}
			private EvalueInit _efficient = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"efficient", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int efficient
			{
				get { return _efficient.m_value; }
				set { _efficient.m_value = value; }
			}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Record that keys a nested BattlePrizeID to a mailID and two repeated lists, prizeitem of
	/// BattlePrizeItem and guildprizeitem of Item.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBattlePrize")]
	public class ResBattlePrize : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Null until assigned or deserialized, so reading ID.type on a freshly constructed
		/// instance throws NullReferenceException.
		/// </summary>
		private BattlePrizeID _ID;
		private global::ProtoBuf.IExtension extensionObject;
		
		public ResBattlePrize() {}
		
			/// <summary>
			/// The nested message goes under tag 1 with Default format, meaning it is written as a
			/// length-delimited embedded message.
			/// </summary>
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public BattlePrizeID ID
			{
				get { return _ID; }
				set { _ID = value; }
			}
			private EvalueInit _mailID = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mailID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int mailID
			{
				get { return _mailID.m_value; }
				set { _mailID.m_value = value; }
			}
			/// <summary>
			/// Get-only and never null; repeated tag 3 entries are appended in the order they
			/// appear in the data.
			/// </summary>
			private readonly global::System.Collections.Generic.List<BattlePrizeItem> _prizeitem = new global::System.Collections.Generic.List<BattlePrizeItem>();
			[global::ProtoBuf.ProtoMember(3, Name=@"prizeitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public global::System.Collections.Generic.List<BattlePrizeItem> prizeitem
			{
				get { return _prizeitem; }
			}
		
			/// <summary>
			/// Same append-only pattern for tag 4; the two lists are independent, so either can be
			/// empty while the other is filled.
			/// </summary>
			private readonly global::System.Collections.Generic.List<Item> _guildprizeitem = new global::System.Collections.Generic.List<Item>();
			[global::ProtoBuf.ProtoMember(4, Name=@"guildprizeitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public global::System.Collections.Generic.List<Item> guildprizeitem
			{
				get { return _guildprizeitem; }
			}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Container whose tag 1 carries ResBattlePrize records; nothing here checks for two records
	/// sharing the same ID.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBattlePrizeList")]
	public class ResBattlePrizeList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		
		public ResBattlePrizeList() {}
		
		private readonly global::System.Collections.Generic.List<ResBattlePrize> _list = new global::System.Collections.Generic.List<ResBattlePrize>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResBattlePrize> list
		{
			get { return _list; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Large entry record whose tags are not in declaration order: maxHP uses tag 2 after score at
	/// 17, and namecolor2 uses 26 before degree at 25. The wire identifies fields only by tag, so
	/// members can be reordered or renamed safely, but changing a tag breaks existing data.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResChengHao")]
	public class ResChengHao : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		
		public ResChengHao() {}
		
			private EvalueInit _ID = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int ID
			{
				get { return _ID.m_value; }
				set { _ID.m_value = value; }
			}
			/// <summary>
			/// String fields are plain references, not wrapped like the integers, and stay null
			/// until set or deserialized.
			/// </summary>
			private string _name;
			[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string name
			{
				get { return _name; }
				set { _name = value; }
			}
			private string _background;
			[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"background", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string background
			{
				get { return _background; }
				set { _background = value; }
			}
			private string _color;
			[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"color", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string color
			{
				get { return _color; }
				set { _color = value; }
			}
			private string _effects;
			[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"effects", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string effects
			{
				get { return _effects; }
				set { _effects = value; }
			}
			private EvalueInit _modeId = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"modeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int modeId
			{
				get { return _modeId.m_value; }
				set { _modeId.m_value = value; }
			}
			private string _modeName;
			[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"modeName", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string modeName
			{
				get { return _modeName; }
				set { _modeName = value; }
			}
			private EvalueInit _typeId = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"typeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int typeId
			{
				get { return _typeId.m_value; }
				set { _typeId.m_value = value; }
			}
			private EvalueInit _time = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int time
			{
				get { return _time.m_value; }
				set { _time.m_value = value; }
			}
			private string _timeInformation;
			[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"timeInformation", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string timeInformation
			{
				get { return _timeInformation; }
				set { _timeInformation = value; }
			}
			private EvalueInit _skip = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"skip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int skip
			{
				get { return _skip.m_value; }
				set { _skip.m_value = value; }
			}
			private string _conditionInformation;
			[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"conditionInformation", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string conditionInformation
			{
				get { return _conditionInformation; }
				set { _conditionInformation = value; }
			}
			private EvalueInit _param_1 = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"param_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int param_1
			{
				get { return _param_1.m_value; }
				set { _param_1.m_value = value; }
			}
			private EvalueInit _param_2 = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"param_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int param_2
			{
				get { return _param_2.m_value; }
				set { _param_2.m_value = value; }
			}
			/// <summary>
			/// Backing list the serializer fills; it is the list the getter hands out while it is
			/// still empty.
			/// </summary>
			private readonly global::System.Collections.Generic.List<int> _buff = new global::System.Collections.Generic.List<int>();
			/// <summary>
			/// Second holder for the buff values; the getter below switches to its m_value once
			/// _buff has elements.
			/// </summary>
			private EvalueListInt _buffEvalue = new EvalueListInt();
			/// <summary>
			/// Repeated and not required; no IsPacked is set, so each element is written under its
			/// own tag 16 varint.
			/// </summary>
			[global::ProtoBuf.ProtoMember(16, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public global::System.Collections.Generic.List<int> buff
			{
				get 
				{
					// While nothing has been added, the raw list is returned, so deserialization
					// and callers add elements straight into _buff.
					if(_buff.Count == 0)
					{
						return _buff;
					}
					// When _buff has elements but the wrapper's list is empty, a new wrapper is
					// built from _buff; e.g. after {5, 7} were read into _buff, the first later
					// read builds the wrapper from those two values.
					if(_buffEvalue.m_value.Count == 0)
					{
						_buffEvalue = new EvalueListInt(_buff);
					}
					// From then on callers receive the wrapper's list rather than _buff for as
					// long as it is non-empty; if it becomes empty, the next read builds the
					// wrapper again from _buff.
					return _buffEvalue.m_value;
				}
			}
			
			private EvalueInit _score = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int score
			{
				get { return _score.m_value; }
				set { _score.m_value = value; }
			}
			private EvalueInit _maxHP = new EvalueInit(0);
			/// <summary>
			/// Tag 2 although declared after score; tag 1 is ID and tag 2 was otherwise unused in
			/// this class.
			/// </summary>
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int maxHP
			{
				get { return _maxHP.m_value; }
				set { _maxHP.m_value = value; }
			}
			private EvalueInit _attack = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int attack
			{
				get { return _attack.m_value; }
				set { _attack.m_value = value; }
			}
			private EvalueInit _defense = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int defense
			{
				get { return _defense.m_value; }
				set { _defense.m_value = value; }
			}
			private EvalueInit _magicDefense = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int magicDefense
			{
				get { return _magicDefense.m_value; }
				set { _magicDefense.m_value = value; }
			}
			private EvalueInit _crit = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int crit
			{
				get { return _crit.m_value; }
				set { _crit.m_value = value; }
			}
			private EvalueInit _hit = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int hit
			{
				get { return _hit.m_value; }
				set { _hit.m_value = value; }
			}
			private EvalueInit _dodge = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int dodge
			{
				get { return _dodge.m_value; }
				set { _dodge.m_value = value; }
			}
			private string _namecolor1;
			/// <summary>
			/// Tag 24; the next two members take tags 26 and 25 in that order, so declaration order
			/// does not follow tag order here.
			/// </summary>
			[global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"namecolor1", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string namecolor1
			{
				get { return _namecolor1; }
				set { _namecolor1 = value; }
			}
			private string _namecolor2;
			[global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"namecolor2", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string namecolor2
			{
				get { return _namecolor2; }
				set { _namecolor2 = value; }
			}
			private EvalueInit _degree = new EvalueInit(0);
			/// <summary>
			/// Tag 25, declared after namecolor2 at tag 26.
			/// </summary>
			[global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"degree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int degree
			{
				get { return _degree.m_value; }
				set { _degree.m_value = value; }
			}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Container whose tag 1 carries ResChengHao entries in the order they were decoded.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResChengHaoList")]
	public class ResChengHaoList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		
		public ResChengHaoList() {}
		
		private readonly global::System.Collections.Generic.List<ResChengHao> _list = new global::System.Collections.Generic.List<ResChengHao>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResChengHao> list
		{
			get { return _list; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Page and index pair nested as the ID of ResEmotionItem; it has no Equals or GetHashCode
	/// override, so unlike BattlePrizeID two instances compare by reference.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmotionID")]
	public class EmotionID : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		
		public EmotionID() {}
		
			private EvalueInit _page = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int page
			{
				get { return _page.m_value; }
				set { _page.m_value = value; }
			}
			private EvalueInit _index = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int index
			{
				get { return _index.m_value; }
				set { _index.m_value = value; }
			}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResEmotionItem")]
	public class ResEmotionItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Null until set, like the two string fields below, even though all three members are
		/// marked required.
		/// </summary>
		private EmotionID _ID;
		private string _picture;
		private string _pCode;
		private global::ProtoBuf.IExtension extensionObject;
		
		public ResEmotionItem() {}
		
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public EmotionID ID
			{
				get { return _ID; }
				set { _ID = value; }
			}
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"picture", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string picture
			{
				get { return _picture; }
				set { _picture = value; }
			}
			[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string pCode
			{
				get { return _pCode; }
				set { _pCode = value; }
			}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Container whose tag 1 carries ResEmotionItem entries.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResEmotionList")]
	public class ResEmotionList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		
		public ResEmotionList() {}
		
		private readonly global::System.Collections.Generic.List<ResEmotionItem> _list = new global::System.Collections.Generic.List<ResEmotionItem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResEmotionItem> list
		{
			get { return _list; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Entry pairing an integer ID with a string value; the integer goes through an EvalueInit
	/// wrapper while the string is stored directly.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResClientImportValue")]
	public class ResClientImportValue : global::ProtoBuf.IExtensible
	{
		private string _value;
		private global::ProtoBuf.IExtension extensionObject;
		
		public ResClientImportValue() {}
		
			private EvalueInit _ID = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int ID
			{
				get { return _ID.m_value; }
				set { _ID.m_value = value; }
			}
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string value
			{
				get { return _value; }
				set { _value = value; }
			}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Container whose tag 1 carries ResClientImportValue entries; nothing here requires the IDs to
	/// be distinct.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResClientImportValueList")]
	public class ResClientImportValueList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		
		public ResClientImportValueList() {}
		
		private readonly global::System.Collections.Generic.List<ResClientImportValue> _list = new global::System.Collections.Generic.List<ResClientImportValue>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResClientImportValue> list
		{
			get { return _list; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Entry that combines a name, icon and appoint string, a salary list and many required integer
	/// fields, each integer kept in its own wrapper and written even when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCountryJob")]
	public class ResCountryJob : global::ProtoBuf.IExtensible
	{
		private string _name;
		private string _appoint;
		private string _icon;
		private global::ProtoBuf.IExtension extensionObject;
		
		public ResCountryJob() {}
		
			private EvalueInit _ID = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int ID
			{
				get { return _ID.m_value; }
				set { _ID.m_value = value; }
			}
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string name
			{
				get { return _name; }
				set { _name = value; }
			}
			/// <summary>
			/// Get-only list under tag 3; decoded Item entries are appended, and an entry with no
			/// salary items leaves it empty, never null.
			/// </summary>
			private readonly global::System.Collections.Generic.List<Item> _salary = new global::System.Collections.Generic.List<Item>();
			[global::ProtoBuf.ProtoMember(3, Name=@"salary", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public global::System.Collections.Generic.List<Item> salary
			{
				get { return _salary; }
			}
		
			private EvalueInit _help = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"help", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int help
			{
				get { return _help.m_value; }
				set { _help.m_value = value; }
			}
			[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"appoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string appoint
			{
				get { return _appoint; }
				set { _appoint = value; }
			}
			private EvalueInit _war = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"war", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int war
			{
				get { return _war.m_value; }
				set { _war.m_value = value; }
			}
			private EvalueInit _convene = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"convene", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int convene
			{
				get { return _convene.m_value; }
				set { _convene.m_value = value; }
			}
			private EvalueInit _command = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"command", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int command
			{
				get { return _command.m_value; }
				set { _command.m_value = value; }
			}
			private EvalueInit _technology = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"technology", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int technology
			{
				get { return _technology.m_value; }
				set { _technology.m_value = value; }
			}
			private EvalueInit _gag = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"gag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int gag
			{
				get { return _gag.m_value; }
				set { _gag.m_value = value; }
			}
			private EvalueInit _announcement = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"announcement", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int announcement
			{
				get { return _announcement.m_value; }
				set { _announcement.m_value = value; }
			}
			private EvalueInit _mail = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int mail
			{
				get { return _mail.m_value; }
				set { _mail.m_value = value; }
			}
			private EvalueInit _avatar = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int avatar
			{
				get { return _avatar.m_value; }
				set { _avatar.m_value = value; }
			}
			private EvalueInit _title = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int title
			{
				get { return _title.m_value; }
				set { _title.m_value = value; }
			}
			private EvalueInit _salaryCost = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"salaryCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int salaryCost
			{
				get { return _salaryCost.m_value; }
				set { _salaryCost.m_value = value; }
			}
			[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string icon
			{
				get { return _icon; }
				set { _icon = value; }
			}
			private EvalueInit _chat_mi = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"chat_mi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int chat_mi
			{
				get { return _chat_mi.m_value; }
				set { _chat_mi.m_value = value; }
			}
			/// <summary>
			/// Here buff is a single required integer under tag 18, not the repeated list of the
			/// same name in ResChengHao.
			/// </summary>
			private EvalueInit _buff = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int buff
			{
				get { return _buff.m_value; }
				set { _buff.m_value = value; }
			}
			private EvalueInit _cwar_declare = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"cwar_declare", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int cwar_declare
			{
				get { return _cwar_declare.m_value; }
				set { _cwar_declare.m_value = value; }
			}
			private EvalueInit _area_model_weight = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"area_model_weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int area_model_weight
			{
				get { return _area_model_weight.m_value; }
				set { _area_model_weight.m_value = value; }
			}
			private EvalueInit _call_role = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"call_role", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int call_role
			{
				get { return _call_role.m_value; }
				set { _call_role.m_value = value; }
			}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Container whose tag 1 carries ResCountryJob entries.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCountryJobList")]
	public class ResCountryJobList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		
		public ResCountryJobList() {}
		
		private readonly global::System.Collections.Generic.List<ResCountryJob> _list = new global::System.Collections.Generic.List<ResCountryJob>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResCountryJob> list
		{
			get { return _list; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Entry with a single Item as cost, a list of Item entries and three required integer fields.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCountryDonate")]
	public class ResCountryDonate : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Null until assigned or deserialized, so code reading cost members on a fresh instance
		/// must set it first.
		/// </summary>
		private Item _cost;
		private global::ProtoBuf.IExtension extensionObject;
		
		public ResCountryDonate() {}
		
			private EvalueInit _ID = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int ID
			{
				get { return _ID.m_value; }
				set { _ID.m_value = value; }
			}
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public Item cost
			{
				get { return _cost; }
				set { _cost = value; }
			}
			/// <summary>
			/// Get-only list under tag 3, filled by appending; separate from cost, which is a
			/// single embedded Item under tag 2.
			/// </summary>
			private readonly global::System.Collections.Generic.List<Item> _item = new global::System.Collections.Generic.List<Item>();
			[global::ProtoBuf.ProtoMember(3, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public global::System.Collections.Generic.List<Item> item
			{
				get { return _item; }
			}
		
			/// <summary>
			/// Like the other integer fields, stored in an EvalueInit wrapper and written even when
			/// 0 because it is marked required.
			/// </summary>
			private EvalueInit _treasuryValue = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"treasuryValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int treasuryValue
			{
				get { return _treasuryValue.m_value; }
				set { _treasuryValue.m_value = value; }
			}
			private EvalueInit _needVIP = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"needVIP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int needVIP
			{
				get { return _needVIP.m_value; }
				set { _needVIP.m_value = value; }
			}
			private EvalueInit _donateTimes = new EvalueInit(0);
			[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"donateTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int donateTimes
			{
				get { return _donateTimes.m_value; }
				set { _donateTimes.m_value = value; }
			}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
