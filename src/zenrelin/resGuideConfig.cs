using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

namespace zenrelin
{
    /// <summary>
    /// Protobuf-net contract for one map row, with twenty members tagged 1 to 20. Fourteen are ints
    /// stored through EvalueInit holders, five are strings, and the condition list is the only
    /// member not marked required. Protobuf-net identifies each member on the wire by its tag
    /// number, so renumbering or reusing a tag breaks data that was written with the old numbers.
    /// The Name strings only label the members in the contract.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"map")]
    public class map : IExtensible
    {
        /// <summary>
        /// Backing string for name (tag 2). It sits above the ID members, but its position in the
        /// class has no effect on encoding, because the ProtoMember attribute on the property
        /// supplies the tag. It is null until it is set or read from data.
        /// </summary>
        private string _name;
        /// <summary>
        /// A fresh map gets its own EvalueInit created with 0, and the ID property reads and writes
        /// that holder's m_value. A newly constructed map therefore reports ID 0 until a value is
        /// assigned or deserialized.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
        /// <summary>
        /// IsRequired = true makes protobuf-net write the field even when it equals the default 0.
        /// TwosComplement is the plain varint encoding, so small non-negative values take one or
        /// two bytes, while any negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            // Both accessors go through the same holder object, so no separate int copy of ID
            // exists in the class to drift out of step. The setter changes only m_value and never
            // replaces the holder.
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        
        /// <summary>
        /// A string with DataFormat.Default is written as length-prefixed UTF-8 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private EvalueInit _chapter = new EvalueInit(0);
        /// <summary>
        /// Uses the same pattern as ID: required varint under its own tag, with the value kept in a
        /// per-instance EvalueInit that starts at 0. Every other int member of map below repeats
        /// this pattern with a different tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"chapter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chapter
        {
            get { return _chapter.m_value; }
            set { _chapter.m_value = value; }
        }
        private EvalueInit _stage = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stage
        {
            get { return _stage.m_value; }
            set { _stage.m_value = value; }
        }
        private EvalueInit _difficult = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"difficult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int difficult
        {
            get { return _difficult.m_value; }
            set { _difficult.m_value = value; }
        }
        private EvalueInit _time = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time
        {
            get { return _time.m_value; }
            set { _time.m_value = value; }
        }
        private EvalueInit _monsterlevel = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"monsterlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterlevel
        {
            get { return _monsterlevel.m_value; }
            set { _monsterlevel.m_value = value; }
        }
        private EvalueInit _CP = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"CP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CP
        {
            get { return _CP.m_value; }
            set { _CP.m_value = value; }
        }
        private EvalueInit _consume = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"consume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int consume
        {
            get { return _consume.m_value; }
            set { _consume.m_value = value; }
        }
        private string _icon;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        /// <summary>
        /// The condition list is readonly and its property has no setter, so the instance created
        /// here stays for the object's lifetime. During deserialization protobuf-net adds items to
        /// the list returned by the getter instead of assigning a new one. The list has no
        /// IsRequired flag: an empty list writes nothing, and each element goes out as its own
        /// tag-11 entry.
        /// </summary>
        private readonly List<Condition> _condition = new List<Condition>();
        [global::ProtoBuf.ProtoMember(11, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Condition> condition
        {
            get { return _condition; }
        }
    
    		private string _mapinformation;
        /// <summary>
        /// Tag 12 follows the list's tag 11. Data is read by tag, so the order of members in the
        /// source does not need to match the tag order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"mapinformation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mapinformation
        {
            get { return _mapinformation; }
            set { _mapinformation = value; }
        }
        private EvalueInit _valueDrop = new EvalueInit(0);
        /// <summary>
        /// Like the other ints, valueDrop is required, so a zero is still written explicitly under
        /// tag 13.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"valueDrop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int valueDrop
        {
            get { return _valueDrop.m_value; }
            set { _valueDrop.m_value = value; }
        }
        private string _mapname;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"mapname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mapname
        {
            get { return _mapname; }
            set { _mapname = value; }
        }
        private EvalueInit _timelimit = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"timelimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int timelimit
        {
            get { return _timelimit.m_value; }
            set { _timelimit.m_value = value; }
        }
        private EvalueInit _leveltype = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"leveltype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leveltype
        {
            get { return _leveltype.m_value; }
            set { _leveltype.m_value = value; }
        }
        private string _bossicon;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"bossicon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string bossicon
        {
            get { return _bossicon; }
            set { _bossicon = value; }
        }
        private EvalueInit _delaytype = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"delaytype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int delaytype
        {
            get { return _delaytype.m_value; }
            set { _delaytype.m_value = value; }
        }
        private EvalueInit _maplevel = new EvalueInit(0);
        /// <summary>
        /// maplevel (tag 19) and reclv (tag 20) are separate members with their own holders.
        /// Setting one never affects the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"maplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maplevel
        {
            get { return _maplevel.m_value; }
            set { _maplevel.m_value = value; }
        }
        private EvalueInit _reclv = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"reclv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reclv
        {
            get { return _reclv.m_value; }
            set { _reclv.m_value = value; }
        }
        /// <summary>
        /// Starts null. Extensible.GetExtensionObject allocates it only when createIfMissing is
        /// true. Protobuf-net stores fields with unknown tags there, so data from a newer contract
        /// can survive a read-then-write round trip.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it can be reached only through an
        /// IExtensible reference and not as a public method of map. Passing the field by ref lets
        /// the helper store the object it creates back into extensionObject.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Container message for a table of map rows. All rows sit under repeated tag 1, so
    /// deserializing one ResMapList yields every row in stored order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMapList")]
    public class ResMapList : IExtensible
    {
        /// <summary>
        /// The empty parameterless constructor gives protobuf-net a way to create the instance
        /// before it fills the list.
        /// </summary>
        public ResMapList() {
    		
        }
             
    
        /// <summary>
        /// The list is created with the instance and never replaced. Deserialization appends to it,
        /// so reading into an existing ResMapList adds rows after any rows already present.
        /// </summary>
        private readonly List<map> _list = new List<map>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<map> list
        {
            // Callers receive the live list, so adding or removing through this property changes
            // what the next serialization writes.
            get { return _list; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
    /// <summary>
    /// Contract for the area attached to a buff: two required ints (centerType, type) and an int
    /// list that the getter may route through an EvalueListInt.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBuffArea")]
    public class ResBuffArea : IExtensible
    {
        public ResBuffArea() {
    		
        }
        
        /// <summary>
        /// Like every EvalueInit field in these classes, each instance gets its own holder starting
        /// at 0.
        /// </summary>
        private EvalueInit _centerType = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"centerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int centerType
        {
            get { return _centerType.m_value; }
            set { _centerType.m_value = value; }
        }
        
        private EvalueInit _type = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }
        
        /// <summary>
        /// The raw list that protobuf-net adds decoded tag-3 values to. Because it is readonly, the
        /// same list object is kept for the lifetime of the ResBuffArea.
        /// </summary>
        private readonly List<int> _attr = new List<int>();
        [global::ProtoBuf.ProtoMember(3, Name=@"attr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> attr
        {
            // The getter picks one of two lists. While _attr is empty it returns _attr itself, so
            // values decoded from data land there. Once _attr has items, it returns
            // _attrEvalue.m_value instead, building _attrEvalue from _attr the first time that
            // m_value is empty.
            get
            { 
            	// For an area with no attr entries, the getter returns _attr and never builds
            	// _attrEvalue.
            	if( _attr.Count == 0 )
            	    return _attr;
            	    
            	// Example: _attr holds 3 and 8, and _attrEvalue is still the parameterless
            	// instance with an empty m_value. The first read builds new EvalueListInt(_attr)
            	// and returns its m_value. Later reads skip the rebuild as long as that m_value
            	// stays non-empty, so changes made to _attr afterwards do not trigger another
            	// build.
            	if( _attrEvalue.m_value.Count == 0 )
            	    _attrEvalue = new EvalueListInt(_attr);
                // If m_value is ever emptied, the next read with a non-empty _attr builds a fresh
                // EvalueListInt from _attr again.
                return _attrEvalue.m_value;
            }
        }
        
        /// <summary>
        /// Created with the parameterless EvalueListInt constructor. The attr getter treats an
        /// empty m_value on this object as "not yet built".
        /// </summary>
        private EvalueListInt _attrEvalue = new EvalueListInt();
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Contract for one particle entry on a buff, with six required members: two strings (name,
    /// boneName) and four EvalueInit-backed ints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBuffParticle")]
    public class ResBuffParticle : IExtensible
    {
        public ResBuffParticle() {
    		
        }
        
        /// <summary>
        /// Stays null until it is set or deserialized.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        private EvalueInit _target = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int target
        {
            get { return _target.m_value; }
            set { _target.m_value = value; }
        }
        
        private EvalueInit _startTime = new EvalueInit(0);
        /// <summary>
        /// startTime and endTime are independent fields. Nothing in the class checks their order or
        /// relation, so any int pair is accepted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int startTime
        {
            get { return _startTime.m_value; }
            set { _startTime.m_value = value; }
        }
        
        private EvalueInit _endTime = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int endTime
        {
            get { return _endTime.m_value; }
            set { _endTime.m_value = value; }
        }
        
        private EvalueInit _pos = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos.m_value; }
            set { _pos.m_value = value; }
        }
        
        /// <summary>
        /// Like name, this is a required string member, written length-prefixed under tag 6.
        /// </summary>
        private string _boneName;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"boneName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string boneName
        {
            get { return _boneName; }
            set { _boneName = value; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Contract for a single type/value pair used in a buff's condition list. Both members are
    /// required varints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBuffCondition")]
    public class ResBuffCondition : IExtensible
    {
        public ResBuffCondition() {
    		
        }
        
        private EvalueInit _type = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }
        
        /// <summary>
        /// The field is named _value and the property is named value, but each keeps its own
        /// EvalueInit.
        /// </summary>
        private EvalueInit _value = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int value
        {
            get { return _value.m_value; }
            // Inside this setter, value is the implicit setter parameter, which takes precedence
            // over the property of the same name. The assignment stores the incoming number and
            // does not read the property back.
            set { _value.m_value = value; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Contract for one buff row with thirty-one members tagged 1 to 31. It holds three repeated
    /// members (effectmiscValue, condition, fx), one nested message (area) and strings, and every
    /// remaining int goes through an EvalueInit holder. All backing fields are declared together at
    /// the top, and the properties supply the tags.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBuff")]
    public class ResBuff : IExtensible
    {
        private string _name;
        private string _remark;
        private string _text;
        /// <summary>
        /// Unlike the lists, the nested area is not created up front. It stays null until it is
        /// assigned or decoded from tag 11, so code reading area must handle a buff that has none.
        /// </summary>
        private ResBuffArea _area = null;
        private string _buffico;
        /// <summary>
        /// Holds unknown-tag data for this buff and is allocated lazily by GetExtensionObject.
        /// </summary>
        private IExtension extensionObject;
        private EvalueInit _ID = new EvalueInit(0);
        private EvalueInit _intervalTime = new EvalueInit(0);
        private EvalueInit _delayTime = new EvalueInit(0);
        private EvalueInit _duration = new EvalueInit(0);
        private EvalueInit _effecttype = new EvalueInit(0);
        private EvalueInit _effecttarget = new EvalueInit(0);
        private EvalueInit _effectStartTime = new EvalueInit(0);
        private EvalueInit _effectid = new EvalueInit(0);
        private EvalueInit _effectvalueType = new EvalueInit(0);
        /// <summary>
        /// This raw list receives tag-14 values during deserialization. The effectmiscValue getter
        /// reads it and may hand out _effectmiscValueEvalue.m_value instead.
        /// </summary>
        private readonly List<int> _effectmiscValue = new List<int>();
        private EvalueInit _damagetype = new EvalueInit(0);
        private EvalueInit _growUpType = new EvalueInit(0);
        /// <summary>
        /// The readonly condition and fx lists exist from construction, so their getters never
        /// return null even for a buff without entries.
        /// </summary>
        private readonly List<ResBuffCondition> _condition = new List<ResBuffCondition>();
        private EvalueInit _bufftype = new EvalueInit(0);
        private EvalueInit _effectrate = new EvalueInit(0);
        private readonly List<ResBuffParticle> _fx = new List<ResBuffParticle>();
        private EvalueInit _isvisible = new EvalueInit(0);
        private EvalueInit _weapontype = new EvalueInit(0);
        private EvalueInit _cooldown = new EvalueInit(0);
        private EvalueInit _buffgroup = new EvalueInit(0);
        private EvalueInit _buffkind = new EvalueInit(0);
        private EvalueInit _shapetype = new EvalueInit(0);
        private EvalueInit _displayeffects = new EvalueInit(0);
        private EvalueInit _hitType = new EvalueInit(0);
        private EvalueInit _hitValue = new EvalueInit(0);
        private EvalueInit _IsReset = new EvalueInit(0);
        /// <summary>
        /// The empty parameterless constructor lets protobuf-net create the instance. The field
        /// initializers above supply every starting value.
        /// </summary>
        public ResBuff() {
    		
        }
        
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
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"remark", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }
        
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"intervalTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int intervalTime
        {
            get { return _intervalTime.m_value; }
            set { _intervalTime.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"delayTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int delayTime
        {
            get { return _delayTime.m_value; }
            set { _delayTime.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int duration
        {
            get { return _duration.m_value; }
            set { _duration.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"effecttype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int effecttype
        {
            get { return _effecttype.m_value; }
            set { _effecttype.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"effecttarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int effecttarget
        {
            get { return _effecttarget.m_value; }
            set { _effecttarget.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"effectStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int effectStartTime
        {
            get { return _effectStartTime.m_value; }
            set { _effectStartTime.m_value = value; }
        }
        
        /// <summary>
        /// The nested ResBuffArea is encoded as a length-delimited sub-message under tag 11. It is
        /// the only member of ResBuff whose backing field starts as null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"area", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ResBuffArea area
        {
            get { return _area; }
            set { _area = value; }
        }
        
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"effectid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int effectid
        {
            get { return _effectid.m_value; }
            set { _effectid.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"effectvalueType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int effectvalueType
        {
            get { return _effectvalueType.m_value; }
            set { _effectvalueType.m_value = value; }
        }
        
        
        /// <summary>
        /// Follows the same rule as ResBuffArea.attr. An empty raw list is returned as is.
        /// Otherwise the getter returns the list exposed by _effectmiscValueEvalue, building it
        /// from _effectmiscValue only while that holder's m_value is empty. Once it is built, later
        /// changes to the raw list do not cause a rebuild.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, Name=@"effectmiscValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> effectmiscValue
        {
            get { 
            	// Returning the raw list while it is empty lets decoded tag-14 values go straight
            	// into _effectmiscValue.
            	if( _effectmiscValue.Count == 0 )
            	    return _effectmiscValue;
            	    
            	// Example: after two values are read into _effectmiscValue, the first read of the
            	// property finds m_value empty, constructs EvalueListInt from the raw list and
            	// returns its m_value. Later reads return that same m_value.
            	if( _effectmiscValueEvalue.m_value.Count == 0 )
            	    _effectmiscValueEvalue = new EvalueListInt(_effectmiscValue);
                return _effectmiscValueEvalue.m_value;
            }
        }
        
        /// <summary>
        /// Starts from the parameterless EvalueListInt, whose m_value the getter checks with Count
        /// == 0 before deciding to build.
        /// </summary>
        private EvalueListInt _effectmiscValueEvalue = new EvalueListInt();
        
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"damagetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int damagetype
        {
            get { return _damagetype.m_value; }
            set { _damagetype.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"growUpType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int growUpType
        {
            get { return _growUpType.m_value; }
            set { _growUpType.m_value = value; }
        }
        
        /// <summary>
        /// This is a repeated message list without IsRequired. Each ResBuffCondition is written as
        /// its own tag-17 entry, and an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ResBuffCondition> condition
        {
            get { return _condition; }
        }
        
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"bufftype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bufftype
        {
            get { return _bufftype.m_value; }
            set { _bufftype.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"effectrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int effectrate
        {
            get { return _effectrate.m_value; }
            set { _effectrate.m_value = value; }
        }
        
        /// <summary>
        /// Same pattern as condition: each particle goes out as a separate tag-20 sub-message, and
        /// decoded particles are appended to _fx.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, Name=@"fx", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ResBuffParticle> fx
        {
            get { return _fx; }
        }
        
        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"buffico", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string buffico
        {
            get { return _buffico; }
            set { _buffico = value; }
        }
        
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"isvisible", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isvisible
        {
            get { return _isvisible.m_value; }
            set { _isvisible.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"weapontype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weapontype
        {
            get { return _weapontype.m_value; }
            set { _weapontype.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"cooldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cooldown
        {
            get { return _cooldown.m_value; }
            set { _cooldown.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"buffgroup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buffgroup
        {
            get { return _buffgroup.m_value; }
            set { _buffgroup.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"buffkind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buffkind
        {
            get { return _buffkind.m_value; }
            set { _buffkind.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"shapetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shapetype
        {
            get { return _shapetype.m_value; }
            set { _shapetype.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"displayeffects", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int displayeffects
        {
            get { return _displayeffects.m_value; }
            set { _displayeffects.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"hitType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hitType
        {
            get { return _hitType.m_value; }
            set { _hitType.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"hitValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hitValue
        {
            get { return _hitValue.m_value; }
            set { _hitValue.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"IsReset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int IsReset
        {
            get { return _IsReset.m_value; }
            set { _IsReset.m_value = value; }
        }
        
        /// <summary>
        /// Returns, and creates on request, the extension store in extensionObject.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Container message holding every ResBuff row under repeated tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBuffList")]
    public class ResBuffList : IExtensible
    {
        public ResBuffList() {
    		
        }
       
        /// <summary>
        /// This list is never replaced, so deserializing into an existing ResBuffList appends after
        /// the rows already present.
        /// </summary>
        private readonly List<ResBuff> _list = new List<ResBuff>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ResBuff> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Contract for one character-creation entry: three required ints, seven required strings and
    /// three required floats. The numeric members go through EvalueInit or EvalueFloat holders.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCharacterCreate")]
    public class ResCharacterCreate : IExtensible
    {
        private string _name;
        private string _describeIcon;
        private string _showmodel;
        private string _weapon;
        private string _feature;
        private string _diffculty;
        private string _describe;
        /// <summary>
        /// Allocated only when GetExtensionObject is called with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        private EvalueInit _ID = new EvalueInit(0);
        private EvalueInit _avatarId = new EvalueInit(0);
        private EvalueInit _equipId = new EvalueInit(0);
        /// <summary>
        /// The three float members use EvalueFloat holders created with 0, so startY, endY and
        /// rotationTime read as 0 on a fresh instance.
        /// </summary>
        private EvalueFloat _startY = new EvalueFloat(0);
        private EvalueFloat _endY = new EvalueFloat(0);
        private EvalueFloat _rotationTime = new EvalueFloat(0);
        public ResCharacterCreate() {
    		
        }
        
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
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"avatarId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int avatarId
        {
            get { return _avatarId.m_value; }
            set { _avatarId.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equipId
        {
            get { return _equipId.m_value; }
            set { _equipId.m_value = value; }
        }
        
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"describeIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string describeIcon
        {
            get { return _describeIcon; }
            set { _describeIcon = value; }
        }
        
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"showmodel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string showmodel
        {
            get { return _showmodel; }
            set { _showmodel = value; }
        }
        
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"weapon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string weapon
        {
            get { return _weapon; }
            set { _weapon = value; }
        }
        
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"feature", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string feature
        {
            get { return _feature; }
            set { _feature = value; }
        }
        
        /// <summary>
        /// The member name diffculty is spelled as shown in both the property and the contract
        /// Name. Only tag 9 appears in the binary data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"diffculty", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string diffculty
        {
            get { return _diffculty; }
            set { _diffculty = value; }
        }
        
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string describe
        {
            get { return _describe; }
            set { _describe = value; }
        }
        
        /// <summary>
        /// FixedSize for a float writes a fixed 4-byte value rather than a varint, so every float
        /// member costs the same number of bytes whatever its value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"startY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float startY
        {
            get { return _startY.m_value; }
            set { _startY.m_value = value; }
        }
        /// <summary>
        /// endY is stored independently of startY. The class does not compare or order the two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"endY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float endY
        {
            get { return _endY.m_value; }
            set { _endY.m_value = value; }
        }
        /// <summary>
        /// rotationTime is read and written through its own EvalueFloat holder's m_value. Nothing
        /// here limits its range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"rotationTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float rotationTime
        {
            get { return _rotationTime.m_value; }
            set { _rotationTime.m_value = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Container message holding the ResCharacterCreate rows under repeated tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCharacterCreateList")]
    public class ResCharacterCreateList : IExtensible
    {
        public ResCharacterCreateList() {
    		
        }
       
        /// <summary>
        /// Decoded entries are appended to this readonly list in stored order.
        /// </summary>
        private readonly List<ResCharacterCreate> _list = new List<ResCharacterCreate>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ResCharacterCreate> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    
    /// <summary>
    /// Contract for an id/num pair. Both are required varints backed by EvalueInit holders that
    /// start at 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ComposeCost")]
    public class ComposeCost : IExtensible
    {
        public ComposeCost() {
    		
        }
        
        private EvalueInit _id = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }
        /// <summary>
        /// A zero num is still written because the member is marked required. A negative num takes
        /// ten bytes on the wire under TwosComplement.
        /// </summary>
        private EvalueInit _num = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }
        /// <summary>
        /// Like the other classes, ComposeCost keeps unknown-tag fields in its own lazily created
        /// extension object.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
