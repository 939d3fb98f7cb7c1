/*
 * Declares protobuf-net message contracts in row-and-table pairs: most row types have a matching
 * list type whose only member, tag 1, is a get-only list of those rows, so a whole table reads or
 * writes as one message. Every int property keeps its value in an EvalueInit holder's m_value
 * field, and string properties use plain backing fields. Repeated int fields get their items
 * through the getter while the backing list is empty, then switch to a lazily built EvalueListInt.
 * Every type implements IExtensible, so fields with tags that no property declares are stored in a
 * lazily created extension object and can be written out again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;



namespace zenrelin
{
  #region for ResPetWashAbility.cs 

  /// <summary>
  /// A row with eight required ints at tags 1 to 8, stored as three min/max pairs plus ID and rate;
  /// nothing in this class checks that a min is at most its max.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPetWashAbility")]
  public class ResPetWashAbility : global::ProtoBuf.IExtensible
  {
    

    /// <summary>
    /// Starts null; protobuf-net creates it through GetExtensionObject only when it meets a field
    /// tag this class does not declare.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Built with 0, so a row created in code and never filled reads ID as 0.
    /// </summary>
    private EvalueInit _ID = new EvalueInit(0);
    /// <summary>
    /// TwosComplement writes a plain varint: 5 takes one byte, but -1 takes ten, because negatives
    /// are not zigzag encoded. IsRequired makes protobuf-net write the field even when it holds 0.
    /// Changing a tag number stops data already written from being read into this property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _abilitymin = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"abilitymin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int abilitymin
    {
      get { return _abilitymin.m_value; }
      set { _abilitymin.m_value = value; }
    }
    private EvalueInit _abilitymax = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"abilitymax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int abilitymax
    {
      get { return _abilitymax.m_value; }
      set { _abilitymax.m_value = value; }
    }
    private EvalueInit _rate = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rate
    {
      get { return _rate.m_value; }
      set { _rate.m_value = value; }
    }
    private EvalueInit _addmin = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"addmin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int addmin
    {
      get { return _addmin.m_value; }
      set { _addmin.m_value = value; }
    }
    private EvalueInit _addmax = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"addmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int addmax
    {
      get { return _addmax.m_value; }
      set { _addmax.m_value = value; }
    }
    private EvalueInit _reducemin = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"reducemin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reducemin
    {
      get { return _reducemin.m_value; }
      set { _reducemin.m_value = value; }
    }
    private EvalueInit _reducemax = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"reducemax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reducemax
    {
      get { return _reducemax.m_value; }
      set { _reducemax.m_value = value; }
    }
    
    /// <summary>
    /// Passes the field by ref so the library can store the object it creates in it; with
    /// createIfMissing false and no unknown fields read, the field stays null.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Table wrapper: the whole serialized table is one message whose single repeated field, tag 1,
  /// holds every ResPetWashAbility row in file order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPetWashAbilityList")]
  public class ResPetWashAbilityList : global::ProtoBuf.IExtensible
  {
    

    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// There is no setter, so protobuf-net reads this getter and adds each decoded row to the list
    /// it returns; the list instance never changes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ResPetWashAbility> list{ get { return _list; } }
    /// <summary>
    /// Readonly and set at construction, so list is never null, even for a table with no rows.
    /// </summary>
    private readonly List<ResPetWashAbility> _list = new List<ResPetWashAbility>();
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion


  #region for ResPetLearnSkill.cs 

  /// <summary>
  /// A row with four required ints and one repeated int field, substituteskill at tag 4, which goes
  /// through the lazy EvalueListInt wrapper described below.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPetLearnSkill")]
  public class ResPetLearnSkill : global::ProtoBuf.IExtensible
  {
    

    private ProtoBuf.IExtension extensionObject;
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _skillstage = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skillstage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillstage
    {
      get { return _skillstage.m_value; }
      set { _skillstage.m_value = value; }
    }
    private EvalueInit _numberofskills = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"numberofskills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int numberofskills
    {
      get { return _numberofskills.m_value; }
      set { _numberofskills.m_value = value; }
    }
    /// <summary>
    /// Starts with an empty m_value; the getter treats that empty count as the signal that no
    /// wrapper has been built yet.
    /// </summary>
    private EvalueListInt _substituteskillEvalue = new EvalueListInt();
    /// <summary>
    /// Holds whatever was added to substituteskill while it was empty, which includes items
    /// protobuf-net adds through the getter on read.
    /// </summary>
    private readonly List<int> _substituteskill = new List<int>();
    /// <summary>
    /// Not marked IsRequired and not packed, so each item is written as its own tag 4 varint, and
    /// an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"substituteskill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> substituteskill
    {
      // Example: after a read puts [3, 7] here, the first get sees Count 2 and an empty wrapper,
      // builds new EvalueListInt([3, 7]) and returns that wrapper's m_value; later gets return the
      // same wrapper list.
      get {
        // While empty, callers get the backing list itself, so anything added to it lands in
        // _substituteskill.
        if(_substituteskill.Count == 0){ return _substituteskill;}

        // Rebuilds whenever the wrapper's list is empty, so if a caller clears the returned list,
        // the next get wraps _substituteskill again.
        if(_substituteskillEvalue.m_value.Count == 0){
          _substituteskillEvalue = new EvalueListInt(_substituteskill);
        }
        return _substituteskillEvalue.m_value; 
      }
    }

    private EvalueInit _addskillrate = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"addskillrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int addskillrate
    {
      get { return _addskillrate.m_value; }
      set { _addskillrate.m_value = value; }
    }
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Table wrapper for ResPetLearnSkill rows; tag 1 repeats once per row, and an empty table
  /// serializes to no bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPetLearnSkillList")]
  public class ResPetLearnSkillList : global::ProtoBuf.IExtensible
  {
    

    private ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ResPetLearnSkill> list{ get { return _list; } }
    private readonly List<ResPetLearnSkill> _list = new List<ResPetLearnSkill>();
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion


  #region for PetFusion.cs 

  /// <summary>
  /// A row with three required ints and a repeated int field, skillnumrate at tag 4; nothing here
  /// checks minpassiveskill against maxpassiveskill, or ties the length of skillnumrate to either.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetFusion")]
  public class PetFusion : global::ProtoBuf.IExtensible
  {
    

    private ProtoBuf.IExtension extensionObject;
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _maxpassiveskill = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maxpassiveskill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxpassiveskill
    {
      get { return _maxpassiveskill.m_value; }
      set { _maxpassiveskill.m_value = value; }
    }
    private EvalueInit _minpassiveskill = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"minpassiveskill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int minpassiveskill
    {
      get { return _minpassiveskill.m_value; }
      set { _minpassiveskill.m_value = value; }
    }
    /// <summary>
    /// Same lazy pattern as substituteskill in ResPetLearnSkill: an empty m_value means no wrapper
    /// has been built yet.
    /// </summary>
    private EvalueListInt _skillnumrateEvalue = new EvalueListInt();
    private readonly List<int> _skillnumrate = new List<int>();
    /// <summary>
    /// Items are written one tag 4 varint each; with TwosComplement a negative entry costs ten
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"skillnumrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> skillnumrate
    {
      // Example: with _skillnumrate holding [50, 30, 20], the first get builds the wrapper from
      // those three items and returns its list; while _skillnumrate is empty, the getter returns
      // _skillnumrate itself.
      get {
        if(_skillnumrate.Count == 0){ return _skillnumrate;}

        if(_skillnumrateEvalue.m_value.Count == 0){
          _skillnumrateEvalue = new EvalueListInt(_skillnumrate);
        }
        return _skillnumrateEvalue.m_value; 
      }
    }

    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Table wrapper for PetFusion rows, using the same get-only tag 1 list pattern as the other list
  /// types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetFusionList")]
  public class PetFusionList : global::ProtoBuf.IExtensible
  {
    

    private ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PetFusion> list{ get { return _list; } }
    private readonly List<PetFusion> _list = new List<PetFusion>();
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion


  #region for ResCampaign.cs 

  /// <summary>
  /// A two-field item pairing a required string, times, with a required int, num; its field names
  /// match ResCampaign's attentTimes and attentNum, which are stored as separate fields there.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CampaignAttentItem")]
  public class CampaignAttentItem : global::ProtoBuf.IExtensible
  {
    

    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// A plain backing field with no holder, so it starts null until a value is set or read.
    /// </summary>
    private string _times;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string times
    {
      get { return _times; }
      set { _times = value; }
    }
    private EvalueInit _num = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A nested message used by ResCampaign.time: a required display string plus startTime and
  /// endTime ints; nothing here orders the two ints or checks that the window is non-empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActTime")]
  public class ActTime : global::ProtoBuf.IExtensible
  {
    

    private ProtoBuf.IExtension extensionObject;
    private string _str;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"str", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string str
    {
      get { return _str; }
      set { _str = value; }
    }
    /// <summary>
    /// A plain int, not a DateTime; how it maps to a clock value is up to the caller.
    /// </summary>
    private EvalueInit _startTime = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int startTime
    {
      get { return _startTime.m_value; }
      set { _startTime.m_value = value; }
    }
    private EvalueInit _endTime = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int endTime
    {
      get { return _endTime.m_value; }
      set { _endTime.m_value = value; }
    }
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The widest row here, with tags 1 to 22. It mixes required ints in EvalueInit holders, required
  /// strings, a repeated ActTime message at tag 4 and a repeated int list at tag 12. Tags follow
  /// declaration order, so a new field must take the next free number, 23, rather than reuse one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCampaign")]
  public class ResCampaign : global::ProtoBuf.IExtensible
  {
    

    private ProtoBuf.IExtension extensionObject;
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _icon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// Holds ActTime objects directly, with no EvalueListInt wrapper, unlike taskID.
    /// </summary>
    private readonly List<ActTime> _time = new List<ActTime>();
    /// <summary>
    /// DataFormat.Default on a message list writes each ActTime as a length-prefixed nested message
    /// under tag 4, and protobuf-net appends decoded items to this same list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ActTime> time{ get { return _time; } }

    private string _attentTimes;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"attentTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string attentTimes
    {
      get { return _attentTimes; }
      set { _attentTimes = value; }
    }
    private EvalueInit _attentNum = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"attentNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attentNum
    {
      get { return _attentNum.m_value; }
      set { _attentNum.m_value = value; }
    }
    private EvalueInit _openLevelID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"openLevelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openLevelID
    {
      get { return _openLevelID.m_value; }
      set { _openLevelID.m_value = value; }
    }
    private EvalueInit _type = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }
    private string _output;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"output", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string output
    {
      get { return _output; }
      set { _output = value; }
    }
    private EvalueInit _openGuildLevel = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"openGuildLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openGuildLevel
    {
      get { return _openGuildLevel.m_value; }
      set { _openGuildLevel.m_value = value; }
    }
    private EvalueInit _order = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int order
    {
      get { return _order.m_value; }
      set { _order.m_value = value; }
    }
    /// <summary>
    /// Same lazy wrapper as the other int lists; it is built on the first get after _taskID gains
    /// items.
    /// </summary>
    private EvalueListInt _taskIDEvalue = new EvalueListInt();
    private readonly List<int> _taskID = new List<int>();
    /// <summary>
    /// Tag 12 sits between required scalars but is neither required nor packed, so an empty taskID
    /// writes no tag 12 at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, Name=@"taskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> taskID
    {
      get {
        if(_taskID.Count == 0){ return _taskID;}

        if(_taskIDEvalue.m_value.Count == 0){
          _taskIDEvalue = new EvalueListInt(_taskID);
        }
        return _taskIDEvalue.m_value; 
      }
    }

    private EvalueInit _activePoint = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"activePoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int activePoint
    {
      get { return _activePoint.m_value; }
      set { _activePoint.m_value = value; }
    }
    private EvalueInit _finish = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"finish", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int finish
    {
      get { return _finish.m_value; }
      set { _finish.m_value = value; }
    }
    private EvalueInit _goAhead = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"goAhead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goAhead
    {
      get { return _goAhead.m_value; }
      set { _goAhead.m_value = value; }
    }
    private EvalueInit _relateAct = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"relateAct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int relateAct
    {
      get { return _relateAct.m_value; }
      set { _relateAct.m_value = value; }
    }
    private EvalueInit _taskShow = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"taskShow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int taskShow
    {
      get { return _taskShow.m_value; }
      set { _taskShow.m_value = value; }
    }
    private string _taskTitleStr;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"taskTitleStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string taskTitleStr
    {
      get { return _taskTitleStr; }
      set { _taskTitleStr = value; }
    }
    private EvalueInit _taskArrow = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"taskArrow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int taskArrow
    {
      get { return _taskArrow.m_value; }
      set { _taskArrow.m_value = value; }
    }
    private EvalueInit _priority = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int priority
    {
      get { return _priority.m_value; }
      set { _priority.m_value = value; }
    }
    private string _taskDisappear;
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"taskDisappear", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string taskDisappear
    {
      get { return _taskDisappear; }
      set { _taskDisappear = value; }
    }
    private EvalueInit _framecolor = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"framecolor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int framecolor
    {
      get { return _framecolor.m_value; }
      set { _framecolor.m_value = value; }
    }
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Table wrapper for ResCampaign rows; every nested ActTime and taskID item travels inside each
  /// row's own length-prefixed bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCampaignList")]
  public class ResCampaignList : global::ProtoBuf.IExtensible
  {
    

    private ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ResCampaign> list{ get { return _list; } }
    private readonly List<ResCampaign> _list = new List<ResCampaign>();
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion


  #region for ResBannedNamedWordsItem.cs 

  /// <summary>
  /// A row pairing an int ID with a required content string; nothing in this class enforces that
  /// IDs are unique or that content is non-empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBannedNamedWordsItem")]
  public class ResBannedNamedWordsItem : global::ProtoBuf.IExtensible
  {
    

    private ProtoBuf.IExtension extensionObject;
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private string _content;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Its contract name, ResBannedNamedWordsList, differs from the row name's Item suffix, so both
  /// must be kept as they are to match data written under these names.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBannedNamedWordsList")]
  public class ResBannedNamedWordsList : global::ProtoBuf.IExtensible
  {
    

    private ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ResBannedNamedWordsItem> list{ get { return _list; } }
    private readonly List<ResBannedNamedWordsItem> _list = new List<ResBannedNamedWordsItem>();
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion


  #region for ResGMTranslation.cs 

  /// <summary>
  /// A row holding one int ID and five required strings at tags 2 to 6, one per language column; a
  /// missing column leaves that property null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGMTranslation")]
  public class ResGMTranslation : global::ProtoBuf.IExtensible
  {
    

    private ProtoBuf.IExtension extensionObject;
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// IsRequired on a string makes protobuf-net write it even when empty; a null value is not
    /// written.
    /// </summary>
    private string _ch;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ch", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ch
    {
      get { return _ch; }
      set { _ch = value; }
    }
    private string _kr;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"kr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string kr
    {
      get { return _kr; }
      set { _kr = value; }
    }
    private string _yn;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"yn", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string yn
    {
      get { return _yn; }
      set { _yn = value; }
    }
    private string _jp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"jp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string jp
    {
      get { return _jp; }
      set { _jp = value; }
    }
    private string _en;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"en", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string en
    {
      get { return _en; }
      set { _en = value; }
    }
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Table wrapper for ResGMTranslation rows, built the same way as the other list types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGMTranslationList")]
  public class ResGMTranslationList : global::ProtoBuf.IExtensible
  {
    

    private ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ResGMTranslation> list{ get { return _list; } }
    private readonly List<ResGMTranslation> _list = new List<ResGMTranslation>();
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion


  #region for ResFunctionSwitch.cs 

  /// <summary>
  /// The list type is declared before its row type; C# does not need that order, and protobuf-net
  /// resolves ResFunctionSwitch by type, not by position.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResFunctionSwitchList")]
  public class ResFunctionSwitchList : global::ProtoBuf.IExtensible
  {
    

    private ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ResFunctionSwitch> list{ get { return _list; } }
    private readonly List<ResFunctionSwitch> _list = new List<ResFunctionSwitch>();
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A row with an int ID, a required text string and an int IsOpen switch held as a plain int
  /// rather than a bool, so any nonzero value is left for callers to interpret.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResFunctionSwitch")]
  public class ResFunctionSwitch : global::ProtoBuf.IExtensible
  {
    

    private ProtoBuf.IExtension extensionObject;
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private string _text;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    /// <summary>
    /// A stored 0 is still written because of IsRequired, so readers see an explicit value rather
    /// than an absent field.
    /// </summary>
    private EvalueInit _IsOpen = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"IsOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int IsOpen
    {
      get { return _IsOpen.m_value; }
      set { _IsOpen.m_value = value; }
    }
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion


  #region for ResSecondLevelBtnData.cs 

  /// <summary>
  /// A single message with five required strings and one required int; it has no list wrapper here,
  /// so it is read as a standalone message or nested in another one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSecondLevelBtnData")]
  public class ResSecondLevelBtnData : global::ProtoBuf.IExtensible
  {
    

    private ProtoBuf.IExtension extensionObject;
    private string _name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _spriteName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"spriteName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string spriteName
    {
      get { return _spriteName; }
      set { _spriteName = value; }
    }
    private string _text;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    private string _luaFileName;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"luaFileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string luaFileName
    {
      get { return _luaFileName; }
      set { _luaFileName = value; }
    }
    private string _luaFunctionName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"luaFunctionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string luaFunctionName
    {
      get { return _luaFunctionName; }
      set { _luaFunctionName = value; }
    }
    /// <summary>
    /// The only numeric field in this row, kept in an EvalueInit like the ints in the other row
    /// types and written as tag 6.
    /// </summary>
    private EvalueInit _sysID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"sysID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sysID
    {
      get { return _sysID.m_value; }
      set { _sysID.m_value = value; }
    }
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

}
