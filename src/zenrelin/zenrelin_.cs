/*
 * Defines protobuf-net message contracts for avatar, task, system-information and shop records,
 * plus list messages that carry many records of one kind in a single message. Every int property
 * keeps its value in an EvalueInit field and only reads or writes that wrapper's m_value, while
 * string properties sit in plain fields. Repeated int fields go through a two-stage getter: it
 * hands out the raw list while that list is empty and an EvalueListInt's list once it has items.
 * ResShopID adds value equality and a hash so that instances can serve as keys in hash-based
 * collections. Every class keeps an extension object, so fields with tags no member claims are
 * held during a read and written again on the next write.
 */
namespace zenrelin
{
    /// <summary>
    /// The encoded data carries only the ProtoMember tag numbers, never the class or property
    /// names. Renaming the class or a property keeps existing data readable, but changing a tag
    /// number or its DataFormat does not.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResAvatar")]
    public  class ResAvatar : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net builds instances through this parameterless constructor and then fills
        /// them. By then the field initializers have already created every EvalueInit and list, so
        /// no property meets a null wrapper.
        /// </summary>
        public ResAvatar() {}
        
        /// <summary>
        /// Created at construction and never replaced, so the getter and setter can reach m_value
        /// without a null check. The same pattern repeats for every int member in this file.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
        /// <summary>
        /// TwosComplement writes the int as a plain varint. For example, 100 takes one byte and 300
        /// takes two, while any negative value takes ten bytes. IsRequired makes protobuf-net write
        /// the field even when it holds the default value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        /// <summary>
        /// Strings are stored directly with no wrapper, and they stay null until a read or a caller
        /// sets them.
        /// </summary>
        private string _icon;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        /// <summary>
        /// Tag 3; head1 further down is a separate member on tag 19, so the two never share data.
        /// </summary>
        private string _head;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"head", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string head
        {
            get { return _head; }
            set { _head = value; }
        }
        private string _name;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _prefeb;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"prefeb", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string prefeb
        {
            get { return _prefeb; }
            set { _prefeb = value; }
        }
        /// <summary>
        /// This field and the ones up to hp on tag 9 follow the same EvalueInit pattern; only their
        /// tag numbers tell them apart on the wire.
        /// </summary>
        private EvalueInit _VIPneed = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"VIPneed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int VIPneed
        {
            get { return _VIPneed.m_value; }
            set { _VIPneed.m_value = value; }
        }
        private EvalueInit _itemid = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemid
        {
            get { return _itemid.m_value; }
            set { _itemid.m_value = value; }
        }
        private EvalueInit _itemnum = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"itemnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemnum
        {
            get { return _itemnum.m_value; }
            set { _itemnum.m_value = value; }
        }
        private EvalueInit _hp = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hp
        {
            get { return _hp.m_value; }
            set { _hp.m_value = value; }
        }
        private EvalueInit _attack = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attack
        {
            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }
        /// <summary>
        /// No member in this class uses tag 11, so the tags jump from attack on 10 to defense on
        /// 12. Data that carries tag 11 ends up in extensionObject rather than in any property.
        /// </summary>
        private EvalueInit _defense = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defense
        {
            get { return _defense.m_value; }
            set { _defense.m_value = value; }
        }
        private EvalueInit _magicDefense = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magicDefense
        {
            get { return _magicDefense.m_value; }
            set { _magicDefense.m_value = value; }
        }
        private EvalueInit _hit = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hit
        {
            get { return _hit.m_value; }
            set { _hit.m_value = value; }
        }
        private EvalueInit _dodge = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dodge
        {
            get { return _dodge.m_value; }
            set { _dodge.m_value = value; }
        }
        private EvalueInit _crit = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int crit
        {
            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }
        private EvalueInit _score = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }
        private EvalueInit _sex = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sex
        {
            get { return _sex.m_value; }
            set { _sex.m_value = value; }
        }
        private string _head1;
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"head1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string head1
        {
            get { return _head1; }
            set { _head1 = value; }
        }
        private EvalueInit _quality = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quality
        {
            get { return _quality.m_value; }
            set { _quality.m_value = value; }
        }
        /// <summary>
        /// Readonly, so the list reference never changes and the get-only buffid property can still
        /// be filled. protobuf-net fills a get-only list by calling the getter and adding items to
        /// whatever list it returns.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _buffid = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Starts as a fresh EvalueListInt. The getter treats a wrapper whose m_value has Count 0
        /// as not yet built from _buffid.
        /// </summary>
        private EvalueListInt _buffidEvalue = new EvalueListInt();
        /// <summary>
        /// No IsRequired here: an empty repeated field writes nothing, so a record without buff ids
        /// reads back with an empty list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, Name = @"buffid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> buffid
        {
            get {
                // While _buffid has no items, the getter returns _buffid itself. Anything added
                // through that reference, whether by a read or a caller's Add, lands in _buffid.
                if (_buffid.Count == 0) {
                    return _buffid;
                }
                // Once _buffid has items and the wrapper's list is empty, a new EvalueListInt is
                // built from _buffid. For example, if a read leaves {101, 205} in _buffid, the
                // first get builds the wrapper, and later gets reuse it without rebuilding.
                if (_buffidEvalue.m_value.Count == 0) {
                    _buffidEvalue = new EvalueListInt(_buffid);
                }
                // From then on callers receive the wrapper's list rather than _buffid. If that
                // list is cleared, its Count drops to 0 and the next get builds a new wrapper from
                // _buffid again.
                return _buffidEvalue.m_value;
            }
        }
        /// <summary>
        /// Tags continue from 22 through 24 with no gaps after buffid on 21.
        /// </summary>
        private EvalueInit _profession = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name = @"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int profession
        {
            get { return _profession.m_value; }
            set { _profession.m_value = value; }
        }
        private EvalueInit _timelimit = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name = @"timelimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int timelimit
        {
            get { return _timelimit.m_value; }
            set { _timelimit.m_value = value; }
        }
        private EvalueInit _isvisual = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name = @"isvisual", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isvisual
        {
            get { return _isvisual.m_value; }
            set { _isvisual.m_value = value; }
        }
        /// <summary>
        /// Stays null until protobuf-net asks for it with createIfMissing true. It then holds every
        /// field whose tag no ProtoMember in this class claims.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// An explicit interface implementation, reachable only through an IExtensible reference.
        /// Extensible.GetExtensionObject creates the store lazily through the ref argument and
        /// otherwise hands back the existing one.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A container message: tag 1 repeats once per ResAvatar. Each item is written as a nested,
    /// length-prefixed message because of DataFormat.Default.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResAvatarList")]
    public  class ResAvatarList : global::ProtoBuf.IExtensible
    {
        public ResAvatarList() {}
        
        /// <summary>
        /// Readonly and never null. A read adds each decoded ResAvatar to it. Merging a second
        /// buffer into the same instance appends to the list instead of replacing it, so clearing
        /// the list is the caller's job before reuse.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::zenrelin.ResAvatar> _list = new global::System.Collections.Generic.List<global::zenrelin.ResAvatar>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::zenrelin.ResAvatar> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// The class name matches System.Threading.Tasks.Task. Any file that imports both namespaces
    /// must qualify the name, or the reference is ambiguous.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Task")]
    public class Task : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Kept for protobuf-net, which builds a Task this way before filling the tags 1 to 38.
        /// </summary>
        public Task() {}
        /// <summary>
        /// Task uses tags 1 through 38 with no gaps, so a new member has to take 39 or higher.
        /// Reusing a number would make old data decode into the wrong property.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        private string _taskName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"taskName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string taskName
        {
            get { return _taskName; }
            set { _taskName = value; }
        }
        private string _taskInformation;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"taskInformation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string taskInformation
        {
            get { return _taskInformation; }
            set { _taskInformation = value; }
        }
        private EvalueInit _type = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }
        private EvalueInit _dtype = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"dtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dtype
        {
            get { return _dtype.m_value; }
            set { _dtype.m_value = value; }
        }
        private EvalueInit _pretask = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"pretask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pretask
        {
            get { return _pretask.m_value; }
            set { _pretask.m_value = value; }
        }
        private EvalueInit _appearLevel = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"appearLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int appearLevel
        {
            get { return _appearLevel.m_value; }
            set { _appearLevel.m_value = value; }
        }
        private EvalueInit _completeType = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"completeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int completeType
        {
            get { return _completeType.m_value; }
            set { _completeType.m_value = value; }
        }
        /// <summary>
        /// completeTimes on tag 9 and finishTims on tag 22 are two separate members, each with its
        /// own wrapper.
        /// </summary>
        private EvalueInit _completeTimes = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"completeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int completeTimes
        {
            get { return _completeTimes.m_value; }
            set { _completeTimes.m_value = value; }
        }
        /// <summary>
        /// param_1 and param_2 are plain ints on tags 10 and 11. The code itself gives them no
        /// meaning; readers interpret them elsewhere.
        /// </summary>
        private EvalueInit _param_1 = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"param_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int param_1
        {
            get { return _param_1.m_value; }
            set { _param_1.m_value = value; }
        }
        private EvalueInit _param_2 = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"param_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int param_2
        {
            get { return _param_2.m_value; }
            set { _param_2.m_value = value; }
        }
        /// <summary>
        /// Holds nested RateDropItem messages on tag 12. Unlike the int lists, it has no
        /// EvalueListInt stage: the getter always returns this same list, which a read fills by
        /// adding items.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::zenrelin.RateDropItem> _reward = new global::System.Collections.Generic.List<global::zenrelin.RateDropItem>();
        [global::ProtoBuf.ProtoMember(12, Name = @"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::zenrelin.RateDropItem> reward
        {
            get { return _reward; }
        }
        private EvalueInit _skip = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"skip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skip
        {
            get { return _skip.m_value; }
            set { _skip.m_value = value; }
        }
        private string _taskicon;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"taskicon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string taskicon
        {
            get { return _taskicon; }
            set { _taskicon = value; }
        }
        private EvalueInit _active = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"active", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int active
        {
            get { return _active.m_value; }
            set { _active.m_value = value; }
        }
        private string _tasktitle;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"tasktitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string tasktitle
        {
            get { return _tasktitle; }
            set { _tasktitle = value; }
        }
        private EvalueInit _priority = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int priority
        {
            get { return _priority.m_value; }
            set { _priority.m_value = value; }
        }
        private EvalueInit _npcID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"npcID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int npcID
        {
            get { return _npcID.m_value; }
            set { _npcID.m_value = value; }
        }
        private EvalueInit _buID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"buID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buID
        {
            get { return _buID.m_value; }
            set { _buID.m_value = value; }
        }
        private string _taskDialog;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"taskDialog", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string taskDialog
        {
            get { return _taskDialog; }
            set { _taskDialog = value; }
        }
        private EvalueInit _isAuto = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name = @"isAuto", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isAuto
        {
            get { return _isAuto.m_value; }
            set { _isAuto.m_value = value; }
        }
        private EvalueInit _finishTims = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name = @"finishTims", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int finishTims
        {
            get { return _finishTims.m_value; }
            set { _finishTims.m_value = value; }
        }
        private EvalueInit _commitNpc = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name = @"commitNpc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int commitNpc
        {
            get { return _commitNpc.m_value; }
            set { _commitNpc.m_value = value; }
        }
        /// <summary>
        /// Raw storage for tag 24. It works with _activeTimeEvalue exactly as _buffid works with
        /// _buffidEvalue in ResAvatar.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _activeTime = new global::System.Collections.Generic.List<int>();
        private EvalueListInt _activeTimeEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(24, Name = @"activeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> activeTime
        {
            get {
                // While empty, the getter returns the raw list so that a read or a caller can add
                // to it directly.
                if (_activeTime.Count == 0) {
                    return _activeTime;
                }
                // For example, if _activeTime holds {8, 20}, the first get builds an EvalueListInt
                // from it, and later gets return that wrapper's list. If that list becomes empty,
                // the next get rebuilds it from _activeTime.
                if (_activeTimeEvalue.m_value.Count == 0) {
                    _activeTimeEvalue = new EvalueListInt(_activeTime);
                }
                return _activeTimeEvalue.m_value;
            }
        }
        private EvalueInit _guideType = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name = @"guideType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int guideType
        {
            get { return _guideType.m_value; }
            set { _guideType.m_value = value; }
        }
        private EvalueInit _maplevel = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name = @"maplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maplevel
        {
            get { return _maplevel.m_value; }
            set { _maplevel.m_value = value; }
        }
        private string _tasktitle2;
        [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name = @"tasktitle2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string tasktitle2
        {
            get { return _tasktitle2; }
            set { _tasktitle2 = value; }
        }
        private EvalueInit _disappearLevel = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name = @"disappearLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int disappearLevel
        {
            get { return _disappearLevel.m_value; }
            set { _disappearLevel.m_value = value; }
        }
        private EvalueInit _hastask = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name = @"hastask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hastask
        {
            get { return _hastask.m_value; }
            set { _hastask.m_value = value; }
        }
        private EvalueInit _CountDown = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name = @"CountDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CountDown
        {
            get { return _CountDown.m_value; }
            set { _CountDown.m_value = value; }
        }
        private EvalueInit _Finger = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name = @"Finger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Finger
        {
            get { return _Finger.m_value; }
            set { _Finger.m_value = value; }
        }
        private string _taskDialogCommit;
        [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name = @"taskDialogCommit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string taskDialogCommit
        {
            get { return _taskDialogCommit; }
            set { _taskDialogCommit = value; }
        }
        private string _progressTips;
        [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name = @"progressTips", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string progressTips
        {
            get { return _progressTips; }
            set { _progressTips = value; }
        }
        private EvalueInit _fingerOnce = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name = @"fingerOnce", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fingerOnce
        {
            get { return _fingerOnce.m_value; }
            set { _fingerOnce.m_value = value; }
        }
        private EvalueInit _AutoClick = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name = @"AutoClick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int AutoClick
        {
            get { return _AutoClick.m_value; }
            set { _AutoClick.m_value = value; }
        }
        private string _commitSound;
        [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name = @"commitSound", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string commitSound
        {
            get { return _commitSound; }
            set { _commitSound = value; }
        }
        private EvalueInit _acceptItem = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name = @"acceptItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int acceptItem
        {
            get { return _acceptItem.m_value; }
            set { _acceptItem.m_value = value; }
        }
        private EvalueInit _Idtype = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name = @"Idtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Idtype
        {
            get { return _Idtype.m_value; }
            set { _Idtype.m_value = value; }
        }
        /// <summary>
        /// Same extension store as in the other classes: it is created on demand and keeps unknown
        /// tags across a read and a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// A container message for Task records. Its tag 1 repeats once per task.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResTaskList")]
    public class ResTaskList : global::ProtoBuf.IExtensible
    {
        public ResTaskList() {}
        /// <summary>
        /// Never null and only grows during a read. A second read into the same instance appends
        /// more tasks after the existing ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::zenrelin.Task> _list = new global::System.Collections.Generic.List<global::zenrelin.Task>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::zenrelin.Task> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Uses tags 1 through 9 without gaps. Its fields follow the same EvalueInit and plain-string
    /// patterns as the other records.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SystemInformation")]
    public class SystemInformation : global::ProtoBuf.IExtensible
    {
        public SystemInformation() {}
        
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        private string _information;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"information", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string information
        {
            get { return _information; }
            set { _information = value; }
        }
        /// <summary>
        /// cond_1 and cond_2 are stored and encoded the same way as every other int here. Nothing
        /// in this class checks or combines them.
        /// </summary>
        private EvalueInit _cond_1 = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"cond_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cond_1
        {
            get { return _cond_1.m_value; }
            set { _cond_1.m_value = value; }
        }
        private EvalueInit _cond_2 = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"cond_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cond_2
        {
            get { return _cond_2.m_value; }
            set { _cond_2.m_value = value; }
        }
        private EvalueInit _type = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }
        private EvalueInit _flaunt = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"flaunt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flaunt
        {
            get { return _flaunt.m_value; }
            set { _flaunt.m_value = value; }
        }
        private EvalueInit _type2 = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"type2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type2
        {
            get { return _type2.m_value; }
            set { _type2.m_value = value; }
        }
        private EvalueInit _all = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"all", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int all
        {
            get { return _all.m_value; }
            set { _all.m_value = value; }
        }
        private EvalueInit _sort = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sort
        {
            get { return _sort.m_value; }
            set { _sort.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// A container message for SystemInformation records, built the same way as the other list
    /// messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResSystemInformationList")]
    public class ResSystemInformationList : global::ProtoBuf.IExtensible
    {
        public ResSystemInformationList() {}
        
        /// <summary>
        /// Readonly and filled by adding items during a read, so an instance that is read twice
        /// holds both sets of records.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::zenrelin.SystemInformation> _list = new global::System.Collections.Generic.List<global::zenrelin.SystemInformation>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::zenrelin.SystemInformation> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Pairs shop and level on tags 1 and 2. The equality and hash members below let two separately
    /// built instances with the same pair act as the same key.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResShopID")]
    public  class ResShopID : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declaring the two-argument constructor below removes C#'s implicit parameterless one.
        /// This explicit one is what protobuf-net uses to create instances.
        /// </summary>
        public ResShopID() {}
        
        private EvalueInit _shop = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"shop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shop
        {
            get { return _shop.m_value; }
            set { _shop.m_value = value; }
        }
        private EvalueInit _level = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level.m_value; }
            set { _level.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
        /// <summary>
        /// Assigns through the properties, so both values go into the EvalueInit wrappers set up by
        /// the field initializers. For example, ResShopID(3, 25) has shop 3 and level 25.
        /// </summary>
        public ResShopID(int id_, int lv_)
        {
            shop = id_;
            level= lv_;
        }
        /// <summary>
        /// Both setters stay public. Changing shop or level on an instance already used as a
        /// dictionary key changes its hash, and that entry can then no longer be found.
        /// </summary>
        public override int GetHashCode()
        {
            // For example, shop 3 and level 25 give 3025. Shop 2 with level 1025 also gives 3025,
            // so pairs collide once level reaches 1000 or goes negative. Equals still tells them
            // apart. A shop above 2,147,483 makes the product wrap in C#'s default unchecked
            // arithmetic.
            return shop * 1000 + level;
        }
    
        /// <summary>
        /// Compares both fields. Overload resolution picks this method only when the argument is
        /// statically typed as ResShopID. The class does not implement IEquatable, so generic
        /// collections reach it through the object overload below.
        /// </summary>
        public bool Equals(ResShopID obj)
        {
            return  obj.shop == shop && obj.level == level;
        }
    
        public override bool Equals(object obj)
        {
            // A null argument can never equal an existing instance, so it returns false before any
            // cast.
            if (obj == null) return false;
            // The as cast yields null for any object that is not a ResShopID, which the next line
            // turns into false instead of an exception.
            ResShopID cast = obj as ResShopID;
            if (cast == null) return false;
    
            // Hands off to the typed overload, so both paths share one rule: equal shop and equal
            // level. This matches GetHashCode, which derives its value from the same two fields.
            return Equals(cast);
        }
    }
    /// <summary>
    /// Pairs an ID with a count on tags 1 and 2. It has no equality or hash members, so two
    /// instances with the same values still compare by reference.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResShopFixItem")]
    public  class ResShopFixItem : global::ProtoBuf.IExtensible
    {
        public ResShopFixItem() {}
        
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        private EvalueInit _num = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }
        /// <summary>
        /// Same lazily created extension store as the other classes. It holds any tag other than 1
        /// and 2 seen during a read.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
