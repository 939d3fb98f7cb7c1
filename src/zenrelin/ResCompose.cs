/*
 * Declares protobuf-net message contracts for resource tables: each list type wraps a repeated
 * field 1 named list of row messages, and some rows nest further messages or lists. Every scalar
 * int is kept in a private EvalueInit instance created as EvalueInit(0), and its property reads
 * and writes that wrapper's m_value rather than a plain field. NewPassiveSkillDescID,
 * SkillPointAwardID and WeaponId override Equals and GetHashCode so that composite keys compare by
 * value. Every message implements IExtensible, so fields these contracts do not declare are kept
 * in a lazily created extension object and written back out on reserialization. ResBossHP hands
 * out its pip list through a getter that switches from the raw list to an EvalueListInt wrapper
 * once the list has items.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
  /// <summary>
  /// One Compose row: an ID, a repeated list of ComposeCost entries, and four int fields. The field
  /// numbers in the ProtoMember attributes are what goes on the wire, so renumbering breaks reading
  /// of existing data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Compose")]
  public class Compose : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// IsRequired makes protobuf-net write the field even when it holds 0. TwosComplement encodes
    /// it as a plain varint, so a negative value takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// The list is readonly and has only a getter, so protobuf-net adds decoded ComposeCost items
    /// to this same instance instead of assigning a new list. Callers change the contents, not the
    /// reference.
    /// </summary>
    private readonly List<ComposeCost> _cost = new List<ComposeCost>();
    [global::ProtoBuf.ProtoMember(2, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ComposeCost> cost
    {
      get { return _cost; }
    }
      
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"debris", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int debris
    {
      get { return _debris.m_value; }
      set { _debris.m_value = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"isSnatch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isSnatch
    {
      get { return _isSnatch.m_value; }
      set { _isSnatch.m_value = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"isopen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isopen
    {
      get { return _isopen.m_value; }
      set { _isopen.m_value = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"isarrow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isarrow
    {
      get { return _isarrow.m_value; }
      set { _isarrow.m_value = value; }
    }
    /// <summary>
    /// Stays null until protobuf-net has to store a field it does not recognise. The library
    /// creates it through the ref argument when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Backing wrappers for the int properties. Field initializers run before any constructor body,
    /// so each wrapper exists before a deserializing setter writes its m_value.
    /// </summary>
    private EvalueInit _ID = new EvalueInit(0);
    private EvalueInit _debris = new EvalueInit(0);
    private EvalueInit _isSnatch = new EvalueInit(0);
    private EvalueInit _isopen = new EvalueInit(0);
    private EvalueInit _isarrow = new EvalueInit(0);
  }
  
  /// <summary>
  /// Top-level container for Compose rows, read and written as repeated field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResComposeList")]
  public class ResComposeList : global::ProtoBuf.IExtensible
  {
    private readonly List<Compose> _list = new List<Compose>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Compose> list
    {
      get { return _list; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Same shape as ResComposeList and only the contract name differs, so the same bytes decode into
  /// either type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResComposeFuWenList")]
  public class ResComposeFuWenList : global::ProtoBuf.IExtensible
  {
    private readonly List<Compose> _list = new List<Compose>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Compose> list
    {
      get { return _list; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }


  /// <summary>
  /// One row of the copy drop table, with three required ints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CopyItem")]
  public class CopyItem : global::ProtoBuf.IExtensible
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    
    /// <summary>
    /// Unlike Compose.cost, this cost is a single int and not a list of entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cost
    {
      get { return _cost.m_value; }
      set { _cost.m_value = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"valueDrop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int valueDrop
    {
      get { return _valueDrop.m_value; }
      set { _valueDrop.m_value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    private EvalueInit _ID = new EvalueInit(0);
    private EvalueInit _cost = new EvalueInit(0);
    private EvalueInit _valueDrop = new EvalueInit(0);
  }

  /// <summary>
  /// Container for CopyItem rows in repeated field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCopydropList")]
  public class ResCopydropList : global::ProtoBuf.IExtensible
  {
    private readonly List<CopyItem> _list = new List<CopyItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<CopyItem> list
    {
      get { return _list; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// An id/num pair. It appears as the element type of NewPassiveSkillDesc.Item.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillStepUpCost")]
  public class SkillStepUpCost : global::ProtoBuf.IExtensible
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Both wrappers start at 0, so an instance built by hand reads 0 until its setters are called.
    /// </summary>
    private EvalueInit _id = new EvalueInit(0);

    private EvalueInit _num = new EvalueInit(0);
  }

	/// <summary>
	/// Composite key of id, key and Level with value semantics, so two separately deserialized
	/// instances with the same three numbers count as equal in a dictionary or set.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NewPassiveSkillDescID")]
	public class NewPassiveSkillDescID : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Parameterless constructor for protobuf-net, which creates the object first and then
		/// assigns members through the setters.
		/// </summary>
		public NewPassiveSkillDescID()
		{
		}
		/// <summary>
		/// Assigns through the properties, so the values land in the EvalueInit wrappers.
		/// </summary>
		public NewPassiveSkillDescID( int ID_, int key_,int level_)
		{
			this.id = ID_;
			this.key = key_;
			this.Level = level_;
		}
        
		/// <summary>
		/// Example: id 5, key 2, Level 3 gives 5000 + 200 + 3 = 5203. Components are not kept
		/// apart, so key 1 Level 0 and key 0 Level 100 share a hash; Equals tells them apart. Large
		/// ids wrap around in unchecked int arithmetic.
		/// </summary>
		public override int GetHashCode()
		{
			return this.id * 1000 + key * 100 + this.Level;
		}
        
		/// <summary>
		/// Compares all three fields, so equal objects always produce equal hash codes. The
		/// argument must not be null, because its members are read without a check.
		/// </summary>
		public bool Equals( NewPassiveSkillDescID obj )
		{
			return obj.id == this.id && obj.key == key && obj.Level == this.Level;            
		}
        
		/// <summary>
		/// A null argument or one of another type gives false. Anything else goes to the typed
		/// overload, which is then safe from the null dereference.
		/// </summary>
		public override bool Equals( object obj )
		{
			if( obj == null )
			{
				return false;
			}
            
			NewPassiveSkillDescID vObj = obj as NewPassiveSkillDescID;
			
			if( vObj == null )
			{
				return false;
			}
            
			return Equals( vObj );
		}    
    
		/// <summary>
		/// Equals and GetHashCode read these mutable properties, so changing one while the instance
		/// is a key in a hashed collection leaves the entry under its old hash, where lookups will
		/// not find it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}
    
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int key
		{
			get { return _key.m_value; }
			set { _key.m_value = value; }
		}
    
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Level
		{
			get { return _Level.m_value; }
			set { _Level.m_value = value; }
		}
    
		private global::ProtoBuf.IExtension extensionObject;
    
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
    
		private EvalueInit _id = new EvalueInit(0);
		private EvalueInit _key = new EvalueInit(0);
		private EvalueInit _Level = new EvalueInit(0);
	}
  
  /// <summary>
  /// One passive skill description row, keyed by a nested NewPassiveSkillDescID message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NewPassiveSkillDesc")]
  public class NewPassiveSkillDesc : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null until it is assigned or deserialized. Code that uses ID as a lookup key has to deal
    /// with rows where it is missing.
    /// </summary>
    private NewPassiveSkillDescID _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public NewPassiveSkillDescID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Levellocked", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Levellocked
    {
      get { return _Levellocked.m_value; }
      set { _Levellocked.m_value = value; }
    }

    /// <summary>
    /// Both strings start as null, not as an empty string, on a freshly constructed instance.
    /// </summary>
    private string _Name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private string _Describes;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Describes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Describes
    {
      get { return _Describes; }
      set { _Describes = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Score
    {
      get { return _Score.m_value; }
      set { _Score.m_value = value; }
    }
    
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Money
    {
      get { return _Money.m_value; }
      set { _Money.m_value = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Points
    {
      get { return _Points.m_value; }
      set { _Points.m_value = value; }
    }
    
    /// <summary>
    /// Repeated id/num cost entries, filled in place by the deserializer through the get-only
    /// property.
    /// </summary>
    private readonly List<SkillStepUpCost> _Item = new List<SkillStepUpCost>();
    [global::ProtoBuf.ProtoMember(8, Name=@"Item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SkillStepUpCost> Item
    {
      get { return _Item; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"BaseDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BaseDamage
    {
      get { return _BaseDamage.m_value; }
      set { _BaseDamage.m_value = value; }
    }

    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"AddDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AddDamage
    {
      get { return _AddDamage.m_value; }
      set { _AddDamage.m_value = value; }
    }

    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"AddDamageInc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AddDamageInc
    {
      get { return _AddDamageInc.m_value; }
      set { _AddDamageInc.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// One wrapper per scalar property, each created with 0.
    /// </summary>
    private EvalueInit _Levellocked = new EvalueInit(0);
    private EvalueInit _Score = new EvalueInit(0);
    private EvalueInit _Money = new EvalueInit(0);
    private EvalueInit _Points = new EvalueInit(0);
    private EvalueInit _BaseDamage = new EvalueInit(0);
    private EvalueInit _AddDamage = new EvalueInit(0);
    private EvalueInit _AddDamageInc = new EvalueInit(0);
  }

  /// <summary>
  /// Container for NewPassiveSkillDesc rows, stored as repeated field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NewResPassiveSkillDescList")]
  public class NewResPassiveSkillDescList : global::ProtoBuf.IExtensible
  {
    private readonly List<NewPassiveSkillDesc> _list = new List<NewPassiveSkillDesc>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<NewPassiveSkillDesc> list
    {
      get { return _list; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// One level entry with two cost values, all three as required varint ints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerSkillLvUpInfo")]
  public class PlayerSkillLvUpInfo : global::ProtoBuf.IExtensible
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level.m_value; }
      set { _level.m_value = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"costPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int costPoint
    {
      get { return _costPoint.m_value; }
      set { _costPoint.m_value = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"costMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int costMoney
    {
      get { return _costMoney.m_value; }
      set { _costMoney.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    private EvalueInit _level = new EvalueInit(0);
    private EvalueInit _costPoint = new EvalueInit(0);
    private EvalueInit _costMoney = new EvalueInit(0);
  }

  /// <summary>
  /// Groups PlayerSkillLvUpInfo entries under a single ID. The order of the skill list is the order
  /// read from the data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerSkillLevelUp")]
  public class PlayerSkillLevelUp : global::ProtoBuf.IExtensible
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    
    /// <summary>
    /// Filled in place during deserialization, like the other get-only lists in this namespace.
    /// </summary>
    private readonly List<PlayerSkillLvUpInfo> _skill = new List<PlayerSkillLvUpInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PlayerSkillLvUpInfo> skill
    {
      get { return _skill; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    private EvalueInit _ID = new EvalueInit(0);
  }

  /// <summary>
  /// Container for PlayerSkillLevelUp groups in repeated field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPlayerSkillLevelUpList")]
  public class ResPlayerSkillLevelUpList : global::ProtoBuf.IExtensible
  {
    private readonly List<PlayerSkillLevelUp> _list = new List<PlayerSkillLevelUp>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PlayerSkillLevelUp> list
    {
      get { return _list; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }

	/// <summary>
	/// Two-part key of id and level with value equality, built the same way as
	/// NewPassiveSkillDescID but without the middle component.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillPointAwardID")]
	public class SkillPointAwardID : global::ProtoBuf.IExtensible
	{
		public SkillPointAwardID()
		{
		}
		/// <summary>
		/// The second argument, named key_, is stored in level.
		/// </summary>
		public SkillPointAwardID( int ID_, int key_)
		{
			this.id = ID_;
			this.level = key_;
		}
        
		/// <summary>
		/// Example: id 7, level 3 gives 7003. A level of 1000 or more overlaps the next id: (1,
		/// 1000) and (2, 0) both hash to 2000, and Equals still tells them apart.
		/// </summary>
		public override int GetHashCode()
		{
			return this.id * 1000 + this.level;
		}
        
		/// <summary>
		/// Needs a non-null argument. Matches exactly when the two fields that feed the hash are
		/// equal.
		/// </summary>
		public bool Equals( SkillPointAwardID obj )
		{
			return obj.id == this.id && obj.level == this.level;            
		}
        
		/// <summary>
		/// Screens out null and other types before calling the typed overload.
		/// </summary>
		public override bool Equals( object obj )
		{
			if( obj == null )
			{
				return false;
			}
            
			SkillPointAwardID vObj = obj as SkillPointAwardID;
			
			if( vObj == null )
			{
				return false;
			}
            
			return Equals( vObj );
		}    
    
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}
    
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level.m_value; }
			set { _level.m_value = value; }
		}
    
		private global::ProtoBuf.IExtension extensionObject;
    
    
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private EvalueInit _id = new EvalueInit(0);
		private EvalueInit _level = new EvalueInit(0);
	}

  /// <summary>
  /// One skill point award row, keyed by a nested SkillPointAwardID and carrying three required
  /// ints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillPointAward")]
  public class SkillPointAward : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// A reference-typed message field. It is null on a new instance until it is set or decoded.
    /// </summary>
    private SkillPointAwardID _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SkillPointAwardID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"needpoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int needpoints
    {
      get { return _needpoints.m_value; }
      set { _needpoints.m_value = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rewardbuff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardbuff
    {
      get { return _rewardbuff.m_value; }
      set { _rewardbuff.m_value = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    private EvalueInit _needpoints = new EvalueInit(0);
    private EvalueInit _rewardbuff = new EvalueInit(0);
    private EvalueInit _score = new EvalueInit(0);
  }

  /// <summary>
  /// Container for SkillPointAward rows in repeated field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSkillPointAwardList")]
  public class ResSkillPointAwardList : global::ProtoBuf.IExtensible
  {
    private readonly List<SkillPointAward> _list = new List<SkillPointAward>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SkillPointAward> list
    {
      get { return _list; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// One row of ints keyed by ID. The list values are served through an EvalueListInt wrapper once
  /// any exist.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBossHP")]
  public class ResBossHP : global::ProtoBuf.IExtensible
  {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    
    /// <summary>
    /// Raw list that protobuf-net fills. It is readonly, so the reference never changes; only its
    /// contents do.
    /// </summary>
    private readonly List<int> _pip = new List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"pip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> pip
    {
      // While _pip is empty, the getter returns _pip itself, so anything added through that
      // reference, such as decoded values, goes into _pip. Once _pip has items, the first read
      // builds _pipEvalue from _pip, and later reads return _pipEvalue.m_value.
      get 
      { 
        if( _pip.Count == 0 )
        {
          return _pip;
        }

        // The wrapper is rebuilt from _pip only while its m_value list has a count of 0, so a
        // non-empty m_value is returned as it stands on every later read.
        if( _pipEvalue.m_value.Count == 0 )
        {
          _pipEvalue = new EvalueListInt(_pip);
        }

        return _pipEvalue.m_value;
      }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    private EvalueInit _ID = new EvalueInit(0);
    /// <summary>
    /// Created with the parameterless constructor. The getter reads m_value.Count on it, so it
    /// depends on m_value being a non-null list from the start.
    /// </summary>
    private EvalueListInt _pipEvalue = new EvalueListInt();
  }

  /// <summary>
  /// Container for ResBossHP rows in repeated field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBossHPList")]
  public class ResBossHPList : global::ProtoBuf.IExtensible
  {
    private readonly List<ResBossHP> _list = new List<ResBossHP>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ResBossHP> list
    {
      get { return _list; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
  
	/// <summary>
	/// Two-part key of equip and level with value equality. Its hash and equality follow the same
	/// pattern as SkillPointAwardID.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WeaponId")]
	public class WeaponId : global::ProtoBuf.IExtensible
	{
		public WeaponId()
		{
		}
		/// <summary>
		/// The first argument goes to equip and the second to level, whatever the parameter names
		/// suggest.
		/// </summary>
		public WeaponId( int ID_, int key_)
		{
			this.equip = ID_;
			this.level = key_;
		}
        
		/// <summary>
		/// Example: equip 12, level 4 gives 12004. As with the other keys, a level of 1000 or more
		/// can collide with the next equip value.
		/// </summary>
		public override int GetHashCode()
		{
			return this.equip * 1000 + this.level;
		}
        
		public bool Equals( WeaponId obj )
		{
			return obj.equip == this.equip && obj.level == this.level;            
		}
        
		/// <summary>
		/// Returns false for null or other types. A non-null WeaponId goes to the typed comparison.
		/// </summary>
		public override bool Equals( object obj )
		{
			if( obj == null )
			{
				return false;
			}
            
			WeaponId vObj = obj as WeaponId;
			
			if( vObj == null )
			{
				return false;
			}
            
			return Equals( vObj );
		}    
    
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int equip
		{
			get { return _equip.m_value; }
			set { _equip.m_value = value; }
		}
    
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level.m_value; }
			set { _level.m_value = value; }
		}
    
		private global::ProtoBuf.IExtension extensionObject;
    
    
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private EvalueInit _equip = new EvalueInit(0);
		private EvalueInit _level = new EvalueInit(0);
	}


	/// <summary>
	/// An id/num pair with the same fields as SkillStepUpCost but a different contract name.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WeaponItem")]
	public class WeaponItem : global::ProtoBuf.IExtensible  
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int id
		{
	      get { return _id.m_value; }
	      set { _id.m_value = value; }
	    }
    
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int num
		{
	      get { return _num.m_value; }
	      set { _num.m_value = value; }
	    }
	    private global::ProtoBuf.IExtension extensionObject;
	    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    {
	      return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
	    }

	    /// <summary>
	    /// Wrappers start at 0, so id and num read 0 until they are set or decoded.
	    /// </summary>
	    private EvalueInit _id = new EvalueInit(0);

	    private EvalueInit _num = new EvalueInit(0);
	}

}

#endregion
