/*
 * Declares protobuf-net contracts for one group of tables, each with a list wrapper under tag 1.
 * The first table is a guide record keyed by a two-part ResGuideID; the second holds steps with
 * begin, execute and end strings; the third holds step conditions with a type, a circle value and
 * string parameters. ResGuideID adds value equality over its two integers and a hash that packs
 * them into one number, so hashed collections treat two instances with the same pair as one key.
 * ResGuide embeds a ResGuideID as a nested message. It also exposes its purpose integers through
 * an EvalueListInt that is built lazily from the deserialized list.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace zenrelin {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuideID")]
  public class ResGuideID : global::ProtoBuf.IExtensible {
    private EvalueInit _ModuleID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ModuleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ModuleID {
      get { return _ModuleID.m_value; }
      set { _ModuleID.m_value = value; }
    }
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private ProtoBuf.IExtension extensionObject;
		  ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { 
				return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
		}

    /// <summary>
    /// protobuf-net needs a parameterless constructor to create instances while deserializing,
    /// including the nested ID inside ResGuide. Removing this one would leave only the two-argument
    /// form.
    /// </summary>
    public ResGuideID()
    {
    }

    // 基于ModuleID和ID所实现的
    public ResGuideID(int id, int moduleID)
    {
        // Parameters come in (id, moduleID) order, the reverse of the tag order, so new
        // ResGuideID(5, 2) gives ModuleID 2 and ID 5. Both setters write into the EvalueInit
        // wrappers made by the field initializers, which run before this body.
        ModuleID = moduleID;
        ID = id;
    }

    /// <summary>
    /// Packs both parts into one int: ModuleID 3 and ID 25 give 3025. Pairs with an ID of 1000 or
    /// more can collide; for example, (1, 1000) and (2, 0) both give 2000. That only costs extra
    /// Equals calls, since equal instances still hash alike. Both parts have public setters, so an
    /// instance must not change while it is a key in a hashed collection, or lookups will miss it.
    /// </summary>
    public override int GetHashCode()
    {
        // 主功能模块大概有10多个，因此大于上万的数已经用不上了
        return ModuleID * 1000 + ID;
    }

    /// <summary>
    /// Compares both parts by value, and a null argument gives false instead of throwing. The class
    /// does not declare IEquatable, so this overload is reached either directly or through
    /// Equals(object) below.
    /// </summary>
    public bool Equals(ResGuideID id)
    {
        return id != null && id.ID == ID && id.ModuleID == ModuleID;
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        // The as cast also accepts subclasses. For any other type it returns null, which ends in
        // false instead of an InvalidCastException.
        ResGuideID item = obj as ResGuideID;
        if (item == null)
        {
            return false;
        }

        return Equals(item);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuide")]
  public class ResGuide : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The field has no initializer, so ID stays null on a ResGuide made in code until it is
    /// assigned; when reading a stream, protobuf-net builds the nested ResGuideID.
    /// </summary>
    private ResGuideID _ID;
    /// <summary>
    /// The attribute still applies to the property after the blank line. DataFormat.Default writes
    /// the nested message with a length prefix, and ModuleID and ID keep their own tags 1 and 2
    /// inside it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]

    public ResGuideID ID {
        get { return _ID; }
	    set { _ID = value; }
    }
    private EvalueInit _readID = new EvalueInit(0);
    /// <summary>
    /// readID is declared second but carries tag 10; the wire layout follows tags, so its position
    /// in the class does not matter.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"readID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int readID {
      get { return _readID.m_value; }
      set { _readID.m_value = value; }
    }
    private string _preStep;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"preStep", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string preStep {
      get { return _preStep; }
      set { _preStep = value; }
    }
    private EvalueInit _step = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int step {
      get { return _step.m_value; }
      set { _step.m_value = value; }
    }
    private string _scene;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"scene", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string scene {
      get { return _scene; }
      set { _scene = value; }
    }
    private EvalueInit _minLevel = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int minLevel {
      get { return _minLevel.m_value; }
      set { _minLevel.m_value = value; }
    }
    private EvalueInit _maxLevel = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxLevel {
      get { return _maxLevel.m_value; }
      set { _maxLevel.m_value = value; }
    }
    /// <summary>
    /// _purpose receives the values while it is still empty: in that state the getter hands it out,
    /// so items added through the returned list land here, as happens when protobuf-net reads tag
    /// 7.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _purpose = new System.Collections.Generic.List<int>();
    /// <summary>
    /// Starts as an empty EvalueListInt. The getter reads its m_value.Count, so the default
    /// instance must provide a non-null m_value.
    /// </summary>
    private EvalueListInt _purposeEvalue = new EvalueListInt();
    /// <summary>
    /// Tag 7 repeats plain varint ints without packing, one tag per element. There is no setter, so
    /// the list is only filled through the instance the getter returns.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"purpose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> purpose
    {
        get
        {
            // For example, after purpose 4 and 7 are read, _purpose holds [4, 7]. The next read
            // sees Count 2 and an empty m_value, so it builds _purposeEvalue from _purpose and
            // returns its m_value. Later reads skip the rebuild and return that same m_value.
            if (_purpose.Count == 0)
            {
                return _purpose;
            }
            else
            {
                // The rebuild happens only while m_value is empty. Entries added to _purpose after
                // the first wrapped read are therefore not picked up, and clearing the returned
                // list makes the next read wrap _purpose again.
                if (_purposeEvalue.m_value.Count == 0)
                {
                    _purposeEvalue = new EvalueListInt(_purpose);
                }
                return _purposeEvalue.m_value;
            }
        }
    }
    private EvalueInit _cantExecute = new EvalueInit(0);
    /// <summary>
    /// cantExecute, isNeedClickBtn, canSkip and hasSV are ints rather than bools, so each can carry
    /// any value; this type gives none of them a meaning.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"cantExecute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cantExecute {
      get { return _cantExecute.m_value; }
      set { _cantExecute.m_value = value; }
    }

    private EvalueInit _isNeedClickBtn = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"isNeedClickBtn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isNeedClickBtn {
      get { return _isNeedClickBtn.m_value; }
      set { _isNeedClickBtn.m_value = value; }
    }
    private string _sound;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sound {
      get { return _sound; }
      set { _sound = value; }
    }
    private EvalueInit _canSkip = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"canSkip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int canSkip {
      get { return _canSkip.m_value; }
      set { _canSkip.m_value = value; }
    }
      private string _sceneSkip;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"sceneSkip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sceneSkip {
      get { return _sceneSkip; }
      set { _sceneSkip = value; }
    }
    private EvalueInit _hasSV = new EvalueInit(0);
    /// <summary>
    /// hasSV holds tag 14, the highest in this type. Tags 1 to 14 are all taken, so a new field
    /// needs 15 or above.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"hasSV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hasSV {
      get { return _hasSV.m_value; }
      set { _hasSV.m_value = value; }
    }

    private ProtoBuf.IExtension extensionObject;
		  ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { 
				return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
		}
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuideList")]
  public class ResGuideList : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Entries are not indexed by their ResGuideID here. Finding one by key means scanning the list
    /// or building a dictionary from it, and in that dictionary ResGuideID's equality and hash
    /// apply.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResGuide> _list = new System.Collections.Generic.List<ResGuide>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResGuide> list {
      get { return _list; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { 
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
		}
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuideStep")]
  public class ResGuideStep : global::ProtoBuf.IExtensible {
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// begin, execute and end are plain strings with no initializer, so a step built in code has
    /// all three null until set; this type does not interpret them.
    /// </summary>
    private string _begin;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"begin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string begin {
      get { return _begin; }
      set { _begin = value; }
    }
    private string _execute;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"execute", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string execute {
      get { return _execute; }
      set { _execute = value; }
    }
    private string _end;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"end", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string end {
      get { return _end; }
      set { _end = value; }
    }
    private EvalueInit _cancleMask = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"cancleMask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cancleMask {
      get { return _cancleMask.m_value; }
      set { _cancleMask.m_value = value; }
    }
    private ProtoBuf.IExtension extensionObject;
		  ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { 
				return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
		}
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuideStepList")]
  public class ResGuideStepList : global::ProtoBuf.IExtensible {
    private readonly global::System.Collections.Generic.List<ResGuideStep> _list = new System.Collections.Generic.List<ResGuideStep>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResGuideStep> list {
      get { return _list; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { 
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
		}
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuideStepCondition")]
  public class ResGuideStepCondition : global::ProtoBuf.IExtensible {
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _type = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }
    private EvalueInit _circle = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"circle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int circle {
      get { return _circle.m_value; }
      set { _circle.m_value = value; }
    }
    /// <summary>
    /// param repeats strings under tag 4, and the entries keep stream order. Nothing here parses
    /// them, and an absent field leaves the list empty rather than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _param = new System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> param {
      get { return _param; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { 
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
		}
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuideStepConditionList")]
  public class ResGuideStepConditionList : global::ProtoBuf.IExtensible {
    private readonly global::System.Collections.Generic.List<ResGuideStepCondition> _list = new System.Collections.Generic.List<ResGuideStepCondition>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResGuideStepCondition> list {
      get { return _list; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { 
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
		}
  }
  
  #endregion
}

#endregion
#pragma warning restore 1591, 0612
