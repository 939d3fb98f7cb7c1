/*
 * Declares protobuf-net message classes for game configuration tables. Each row class holds scalar
 * values, and each `...List` class wraps a single repeated field `list` of those rows under tag 1.
 * Every int or float property keeps its value in an `EvalueInit` or `EvalueFloat` field and only
 * reads or writes that wrapper's `m_value`, so callers and protobuf-net see plain `int` and
 * `float` members. Every class implements `IExtensible`, so fields with tags a class does not
 * declare are stored in a lazily created extension object. `ResWildBoss.item` is the one property
 * whose getter has logic: it switches between two backing lists depending on whether they are
 * empty.
 */
namespace zenrelin {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMountEquipInforandom")]
  public partial class ResMountEquipInforandom : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A row with an `ID` of type `ResMountEquipInfoID` at tag 1 and twelve ints at tags 2 to 13,
    /// grouped in Min/Max pairs named after colors plus a `number` pair. The public parameterless
    /// constructor gives protobuf-net an instance to fill field by field as tags arrive.
    /// </summary>
    public ResMountEquipInforandom() {}
    
    /// <summary>
    /// There is no initializer, so `_ID` holds the default value of `ResMountEquipInfoID` until it
    /// is set or deserialized. `DataFormat.Default` leaves the wire encoding to that type.
    /// </summary>
    private ResMountEquipInfoID _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ResMountEquipInfoID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// The wrapper is created with 0, so a fresh row reads 0 for every bound. Getter and setter
    /// only pass through `m_value`, so assigning the property changes the existing wrapper in place
    /// and never replaces it.
    /// </summary>
    private EvalueInit _whtieMin = new EvalueInit(0);
    /// <summary>
    /// `TwosComplement` writes a plain varint: small non-negative values take one or two bytes, but
    /// a negative value such as -1 takes ten bytes because no ZigZag step is applied. `IsRequired`
    /// makes protobuf-net write the field even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"whtieMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int whtieMin
    {
      get { return _whtieMin.m_value; }
      set { _whtieMin.m_value = value; }
    }
    /// <summary>
    /// Min and Max live in separate wrappers, and nothing here checks that `whtieMin` is at most
    /// `whtieMax`. A row with Min 5 and Max 3 is written and read back unchanged.
    /// </summary>
    private EvalueInit _whtieMax = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"whtieMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int whtieMax
    {
      get { return _whtieMax.m_value; }
      set { _whtieMax.m_value = value; }
    }
    private EvalueInit _greenMin = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"greenMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int greenMin
    {
      get { return _greenMin.m_value; }
      set { _greenMin.m_value = value; }
    }
    private EvalueInit _greenMax = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"greenMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int greenMax
    {
      get { return _greenMax.m_value; }
      set { _greenMax.m_value = value; }
    }
    private EvalueInit _blueMin = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"blueMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int blueMin
    {
      get { return _blueMin.m_value; }
      set { _blueMin.m_value = value; }
    }
    private EvalueInit _blueMax = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"blueMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int blueMax
    {
      get { return _blueMax.m_value; }
      set { _blueMax.m_value = value; }
    }
    private EvalueInit _purpleMin = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"purpleMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int purpleMin
    {
      get { return _purpleMin.m_value; }
      set { _purpleMin.m_value = value; }
    }
    private EvalueInit _purpleMax = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"purpleMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int purpleMax
    {
      get { return _purpleMax.m_value; }
      set { _purpleMax.m_value = value; }
    }
    private EvalueInit _goldenMin = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"goldenMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goldenMin
    {
      get { return _goldenMin.m_value; }
      set { _goldenMin.m_value = value; }
    }
    private EvalueInit _goldenMax = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"goldenMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goldenMax
    {
      get { return _goldenMax.m_value; }
      set { _goldenMax.m_value = value; }
    }
    /// <summary>
    /// The `number` pair sits at tags 12 and 13. Tag numbers are what the wire format keys on, so
    /// renumbering any member makes previously written data decode into the wrong property.
    /// </summary>
    private EvalueInit _numberMin = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"numberMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int numberMin
    {
      get { return _numberMin.m_value; }
      set { _numberMin.m_value = value; }
    }
    private EvalueInit _numberMax = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"numberMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int numberMax
    {
      get { return _numberMax.m_value; }
      set { _numberMax.m_value = value; }
    }

    /// <summary>
    /// Starts null. `Extensible.GetExtensionObject` creates the extension only when
    /// `createIfMissing` is true. protobuf-net keeps fields with undeclared tags there, so they
    /// survive a read-then-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it is reachable only through an
    /// `IExtensible` reference and does not appear on the class's public members.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMountEquipeComposeList")]
  public partial class ResMountEquipeComposeList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A container whose only member is the repeated tag 1 of `ResMountEquipeCompose` rows. A table
    /// is read by deserializing this wrapper and then walking `list`.
    /// </summary>
    public ResMountEquipeComposeList() {}
    
    /// <summary>
    /// The list is readonly and exposed through a getter only, so it is never null. protobuf-net
    /// fills it by adding to this existing instance, and deserializing into an object that already
    /// holds rows appends the new rows after them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResMountEquipeCompose> _list = new global::System.Collections.Generic.List<ResMountEquipeCompose>();
    /// <summary>
    /// There is no `IsRequired` here: an empty list writes nothing to the stream, and reading that
    /// back yields an empty, non-null list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResMountEquipeCompose> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMountEquipeCompose")]
  public partial class ResMountEquipeCompose : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A row with four int keys (`ID`, `level`, `pos`, `quality`), a repeated `cost` of
    /// `ComposeCost` messages, and an int `rate`. Each int defaults to 0 through its `EvalueInit`
    /// wrapper.
    /// </summary>
    public ResMountEquipeCompose() {}
    
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _level = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level.m_value; }
      set { _level.m_value = value; }
    }
    private EvalueInit _pos = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos.m_value; }
      set { _pos.m_value = value; }
    }
    private EvalueInit _quality = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }
    
    /// <summary>
    /// `cost` is repeated at tag 5. Each `ComposeCost` is written as its own nested message, in
    /// list order, and comes back in that same order when read. Like the table lists, it is
    /// getter-only and filled by adding.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ComposeCost> _cost = new global::System.Collections.Generic.List<ComposeCost>();
    [global::ProtoBuf.ProtoMember(5, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ComposeCost> cost
    {
      get { return _cost; }
    }

    /// <summary>
    /// `rate` is declared after the list at tag 6. Declaration order has no effect on decoding,
    /// which matches by tag, so moving members around is harmless as long as tags stay fixed.
    /// </summary>
    private EvalueInit _rate = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rate
    {
      get { return _rate.m_value; }
      set { _rate.m_value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMountEquipInfoselectList")]
  public partial class ResMountEquipInfoselectList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A wrapper for `ResMountEquipInfoselect` rows, with the same getter-only repeated tag 1
    /// pattern as the other list classes.
    /// </summary>
    public ResMountEquipInfoselectList() {}
    
    private readonly global::System.Collections.Generic.List<ResMountEquipInfoselect> _list = new global::System.Collections.Generic.List<ResMountEquipInfoselect>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResMountEquipInfoselect> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMountEquipInfoselect")]
  public partial class ResMountEquipInfoselect : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A row with `ID` and five single color-named ints at tags 2 to 6. Unlike
    /// `ResMountEquipInforandom`, it stores one value per color rather than a Min/Max pair, and it
    /// has no `number` field.
    /// </summary>
    public ResMountEquipInfoselect() {}
    
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _whtie = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"whtie", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int whtie
    {
      get { return _whtie.m_value; }
      set { _whtie.m_value = value; }
    }
    private EvalueInit _green = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"green", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int green
    {
      get { return _green.m_value; }
      set { _green.m_value = value; }
    }
    private EvalueInit _blue = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"blue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int blue
    {
      get { return _blue.m_value; }
      set { _blue.m_value = value; }
    }
    private EvalueInit _purple = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"purple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int purple
    {
      get { return _purple.m_value; }
      set { _purple.m_value = value; }
    }
    private EvalueInit _golden = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"golden", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int golden
    {
      get { return _golden.m_value; }
      set { _golden.m_value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWildBossPositionList")]
  public partial class ResWildBossPositionList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A wrapper for `ResWildBossPosition` rows. An empty table deserializes to an empty `list`,
    /// not to null.
    /// </summary>
    public ResWildBossPositionList() {}
    
    private readonly global::System.Collections.Generic.List<ResWildBossPosition> _list = new global::System.Collections.Generic.List<ResWildBossPosition>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResWildBossPosition> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWildBossPosition")]
  public partial class ResWildBossPosition : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A row with `ID`, `zoneType`, two nested `RTBornPos` values and `positionID`. The ints start
    /// at 0; the two positions have no initializer.
    /// </summary>
    public ResWildBossPosition() {}
    
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _zoneType = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"zoneType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zoneType
    {
      get { return _zoneType.m_value; }
      set { _zoneType.m_value = value; }
    }
    /// <summary>
    /// `_bornPos0` and `_bornPos1` keep the default of `RTBornPos` until set or deserialized. Each
    /// is encoded as a nested message under its own tag, 3 and 4.
    /// </summary>
    private RTBornPos _bornPos0;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"bornPos0", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RTBornPos bornPos0
    {
      get { return _bornPos0; }
      set { _bornPos0 = value; }
    }
    private RTBornPos _bornPos1;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"bornPos1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RTBornPos bornPos1
    {
      get { return _bornPos1; }
      set { _bornPos1 = value; }
    }
    /// <summary>
    /// `ResWildBoss` also carries an int named `positionID`, at tag 6 there. Nothing in these
    /// classes links the two; any matching between them happens in code that reads both tables.
    /// </summary>
    private EvalueInit _positionID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"positionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int positionID
    {
      get { return _positionID.m_value; }
      set { _positionID.m_value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWildBossList")]
  public partial class ResWildBossList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A wrapper for `ResWildBoss` rows under repeated tag 1.
    /// </summary>
    public ResWildBossList() {}
    
    private readonly global::System.Collections.Generic.List<ResWildBoss> _list = new global::System.Collections.Generic.List<ResWildBoss>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResWildBoss> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWildBoss")]
  public partial class ResWildBoss : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The widest row type here, with 22 tags in total: ints through `EvalueInit`, two strings,
    /// seven floats through `EvalueFloat` written `FixedSize`, a nested `ResRTMonsterID`, and a
    /// repeated int `item`.
    /// </summary>
    public ResWildBoss() {}
    
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// There is no initializer, so this holds the default of `ResRTMonsterID` until it is set or
    /// read from the stream at tag 2.
    /// </summary>
    private ResRTMonsterID _rtmonsterID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rtmonsterID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ResRTMonsterID rtmonsterID
    {
      get { return _rtmonsterID; }
      set { _rtmonsterID = value; }
    }
    /// <summary>
    /// `time`, `level1`, `level2`, `openTime`, `Heal` and `targetResetTime` are plain pass-through
    /// ints. Their units or ranges are not checked here, so any int, including negatives, is stored
    /// as given.
    /// </summary>
    private EvalueInit _time = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time.m_value; }
      set { _time.m_value = value; }
    }
    private EvalueInit _level1 = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level1
    {
      get { return _level1.m_value; }
      set { _level1.m_value = value; }
    }
    private EvalueInit _level2 = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"level2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level2
    {
      get { return _level2.m_value; }
      set { _level2.m_value = value; }
    }
    private EvalueInit _positionID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"positionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int positionID
    {
      get { return _positionID.m_value; }
      set { _positionID.m_value = value; }
    }
    private EvalueInit _openTime = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"openTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openTime
    {
      get { return _openTime.m_value; }
      set { _openTime.m_value = value; }
    }
    private EvalueInit _Heal = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Heal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Heal
    {
      get { return _Heal.m_value; }
      set { _Heal.m_value = value; }
    }
    private EvalueInit _targetResetTime = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"targetResetTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int targetResetTime
    {
      get { return _targetResetTime.m_value; }
      set { _targetResetTime.m_value = value; }
    }
    /// <summary>
    /// Strings have no wrapper and no initializer, so `introduction` is null on a new instance
    /// until it is assigned or deserialized.
    /// </summary>
    private string _introduction;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"introduction", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string introduction
    {
      get { return _introduction; }
      set { _introduction = value; }
    }
    private EvalueInit _boxID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"boxID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int boxID
    {
      get { return _boxID.m_value; }
      set { _boxID.m_value = value; }
    }
    /// <summary>
    /// `icon` follows the same pattern as `introduction`: a bare string field at tag 12, null until
    /// set.
    /// </summary>
    private string _icon;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// Float wrappers start at 0. `FixedSize` writes every float as exactly 4 bytes, so 0 and
    /// 12345.5 cost the same space.
    /// </summary>
    private EvalueFloat _scale = new EvalueFloat(0);
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"scale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float scale
    {
      get { return _scale.m_value; }
      set { _scale.m_value = value; }
    }
    /// <summary>
    /// Each of the two points is split into three separate float properties:
    /// `Pos1x`/`Pos1y`/`Pos1z` at tags 14 to 16 and `Pos2x`/`Pos2y`/`Pos2z` at tags 17 to 19. A
    /// caller building a vector must read all three.
    /// </summary>
    private EvalueFloat _Pos1x = new EvalueFloat(0);
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"Pos1x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Pos1x
    {
      get { return _Pos1x.m_value; }
      set { _Pos1x.m_value = value; }
    }
    private EvalueFloat _Pos1y = new EvalueFloat(0);
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"Pos1y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Pos1y
    {
      get { return _Pos1y.m_value; }
      set { _Pos1y.m_value = value; }
    }
    private EvalueFloat _Pos1z = new EvalueFloat(0);
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Pos1z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Pos1z
    {
      get { return _Pos1z.m_value; }
      set { _Pos1z.m_value = value; }
    }
    private EvalueFloat _Pos2x = new EvalueFloat(0);
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"Pos2x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Pos2x
    {
      get { return _Pos2x.m_value; }
      set { _Pos2x.m_value = value; }
    }
    private EvalueFloat _Pos2y = new EvalueFloat(0);
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"Pos2y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Pos2y
    {
      get { return _Pos2y.m_value; }
      set { _Pos2y.m_value = value; }
    }
    private EvalueFloat _Pos2z = new EvalueFloat(0);
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"Pos2z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Pos2z
    {
      get { return _Pos2z.m_value; }
      set { _Pos2z.m_value = value; }
    }
    /// <summary>
    /// `namequality` and `order` at tags 20 and 21 are ordinary int pass-throughs defaulting to 0.
    /// </summary>
    private EvalueInit _namequality = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"namequality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int namequality
    {
      get { return _namequality.m_value; }
      set { _namequality.m_value = value; }
    }
    private EvalueInit _order = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int order
    {
      get { return _order.m_value; }
      set { _order.m_value = value; }
    }
    
    /// <summary>
    /// `_item` is a readonly backing list that is never null. `_itemEvalue` is a second holder
    /// whose `m_value` the getter hands out once `_item` has elements.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _item = new global::System.Collections.Generic.List<int>();
    private EvalueListInt _itemEvalue = new EvalueListInt();
    /// <summary>
    /// Repeated ints without `IsPacked` are written one tagged varint per element. Three items
    /// therefore produce three tag-22 entries rather than one length-prefixed block.
    /// </summary>
    [global::ProtoBuf.ProtoMember(22, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> item
    {
      // The result depends on the state of both backing fields, so two reads can return different
      // list objects if `_item` gains elements in between.
      get
      {
        // While `_item` is empty, the getter returns `_item` itself. A list obtained at that point
        // is the backing list, and elements added to it land directly in `_item`.
        if (this._item.Count == 0)
        {
          return _item;
        }

        // When `_item` has elements but `_itemEvalue.m_value` is empty, a new `EvalueListInt` is
        // built from `_item` and stored. For example, with `_item` holding 101 and 102, the first
        // read builds the holder and returns its `m_value`; the next read finds it non-empty and
        // returns `_itemEvalue.m_value` again without rebuilding.
        if (this._itemEvalue.m_value.Count == 0)
        {
          this._itemEvalue = new EvalueListInt(this._item);
        }

        return _itemEvalue.m_value;
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPVPCombatCoefList")]
  public partial class ResPVPCombatCoefList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A wrapper for `ResPVPCombatCoef` rows, following the same getter-only repeated tag 1
    /// pattern.
    /// </summary>
    public ResPVPCombatCoefList() {}
    
    private readonly global::System.Collections.Generic.List<ResPVPCombatCoef> _list = new global::System.Collections.Generic.List<ResPVPCombatCoef>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResPVPCombatCoef> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPVPCombatCoef")]
  public partial class ResPVPCombatCoef : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A two-field row: an int `ID` and an int `coef`, both defaulting to 0 through `EvalueInit`.
    /// `coef` is an int, so any fractional scaling must be applied by the code that reads it.
    /// </summary>
    public ResPVPCombatCoef() {}
    
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _coef = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"coef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int coef
    {
      get { return _coef.m_value; }
      set { _coef.m_value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMiniMap")]
  public partial class ResMiniMap : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A row with `ID`, `scene`, `npcid`, a float x/y/z point, a string `note`, and several int
    /// fields at tags 7 to 15, all required on the wire.
    /// </summary>
    public ResMiniMap() {}
    
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _scene = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"scene", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int scene
    {
      get { return _scene.m_value; }
      set { _scene.m_value = value; }
    }
    private EvalueInit _npcid = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"npcid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int npcid
    {
      get { return _npcid.m_value; }
      set { _npcid.m_value = value; }
    }
    /// <summary>
    /// Coordinates use `EvalueFloat` wrappers starting at 0 and are written `FixedSize` at tags 4
    /// to 6, so each point costs 12 bytes of payload plus tags.
    /// </summary>
    private EvalueFloat _x = new EvalueFloat(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float x
    {
      get { return _x.m_value; }
      set { _x.m_value = value; }
    }
    private EvalueFloat _y = new EvalueFloat(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float y
    {
      get { return _y.m_value; }
      set { _y.m_value = value; }
    }
    private EvalueFloat _z = new EvalueFloat(0);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float z
    {
      get { return _z.m_value; }
      set { _z.m_value = value; }
    }
    private EvalueInit _country = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int country
    {
      get { return _country.m_value; }
      set { _country.m_value = value; }
    }
    private EvalueInit _type = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }
    /// <summary>
    /// `hide` is an int rather than a bool, so any nonzero meaning is decided by readers of the
    /// table; it is stored exactly as given.
    /// </summary>
    private EvalueInit _hide = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"hide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hide
    {
      get { return _hide.m_value; }
      set { _hide.m_value = value; }
    }
    /// <summary>
    /// `note` has no initializer and stays null until assigned or read from tag 10.
    /// </summary>
    private string _note;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"note", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string note
    {
      get { return _note; }
      set { _note = value; }
    }
    /// <summary>
    /// `trans`, `aftcountry`, `openlevel`, `emylevel` and `ganglevel` at tags 11 to 15 only pass
    /// values through their wrappers. No level or range checks happen here.
    /// </summary>
    private EvalueInit _trans = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"trans", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int trans
    {
      get { return _trans.m_value; }
      set { _trans.m_value = value; }
    }
    private EvalueInit _aftcountry = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"aftcountry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int aftcountry
    {
      get { return _aftcountry.m_value; }
      set { _aftcountry.m_value = value; }
    }
    private EvalueInit _openlevel = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"openlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openlevel
    {
      get { return _openlevel.m_value; }
      set { _openlevel.m_value = value; }
    }
    private EvalueInit _emylevel = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"emylevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int emylevel
    {
      get { return _emylevel.m_value; }
      set { _emylevel.m_value = value; }
    }
    private EvalueInit _ganglevel = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"ganglevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ganglevel
    {
      get { return _ganglevel.m_value; }
      set { _ganglevel.m_value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMiniMapList")]
  public partial class ResMiniMapList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The wrapper for `ResMiniMap` rows. It is declared after its element type, which C# allows in
    /// any order within the namespace.
    /// </summary>
    public ResMiniMapList() {}
    
    /// <summary>
    /// Readonly and getter-only like the other table lists: never null, and filled by adding rows
    /// as tag 1 entries are read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResMiniMap> _list = new global::System.Collections.Generic.List<ResMiniMap>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResMiniMap> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  

}
