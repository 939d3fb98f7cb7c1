/*
 * Declares a protobuf-net scene trigger record and its list container. ResSceneTrigger packs 23
 * tagged members: name and tag strings; int settings for type, condition, timing, animation
 * control, camera angle and two generic params; the float camDeltaHeight; animation, camera and
 * effect names; and two int lists, startEvent and endEvent. Scalars live in EvalueInit or
 * EvalueFloat wrappers accessed through m_value. The two event lists use the same
 * raw-list-then-EvalueListInt getter as the card and level lists. ResSceneTriggerList carries any
 * number of triggers under tag 1.
 */
namespace zenrelin
{
	[global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResSceneTrigger")]
    public class ResSceneTrigger : global::ProtoBuf.IExtensible
	{
        
        /// <summary>
        /// Tags run from 1 to 23 without gaps. A new member needs an unused number, so existing
        /// encoded data keeps mapping to the same members.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// name and tag are separate strings with no default, so both read null until set.
        /// </summary>
        private string _tag;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        private EvalueInit _type = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }
        private EvalueInit _condition = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int condition
        {
            get { return _condition.m_value; }
            set { _condition.m_value = value; }
        }
        /// <summary>
        /// animName, animNode and animFxName are independent strings; nothing here checks that they
        /// refer to one another.
        /// </summary>
        private string _animName;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="animName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string animName
        {
            get { return _animName; }
            set { _animName = value; }
        }
        private string _animNode;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="animNode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string animNode
        {
            get { return _animNode; }
            set { _animNode = value; }
        }

        private string _cameraName;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="cameraName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cameraName
        {
            get { return _cameraName; }
            set { _cameraName = value; }
        }
        
        /// <summary>
        /// animFxStartTime is an int, unlike the float camDeltaHeight, so it holds whole numbers
        /// only.
        /// </summary>
        private EvalueInit _animFxStartTime = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="animFxStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int animFxStartTime
        {
            get { return _animFxStartTime.m_value; }
            set { _animFxStartTime.m_value = value; }
        }
        private string _animFxName;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="animFxName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string animFxName
        {
            get { return _animFxName; }
            set { _animFxName = value; }
        }
        /// <summary>
        /// The property and wire name both keep the removeTrigerId spelling. The tag number, not
        /// the name, decides how data is decoded.
        /// </summary>
        private EvalueInit _removeTrigerId = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="removeTrigerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int removeTrigerId
        {
            get { return _removeTrigerId.m_value; }
            set { _removeTrigerId.m_value = value; }
        }
        
        /// <summary>
        /// The raw event list. The startEvent getter hands it out while it is empty, so appends
        /// made through the getter land here.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _startEvent = new global::System.Collections.Generic.List<int>();
        private EvalueListInt _startEventEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(12, Name="startEvent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> startEvent
        {
            get 
            { 
	        	// This emptiness check must come first. If it did not, an empty raw list would be
	        	// wrapped, and reads would return the wrapper's list instead of _startEvent.
	        	if (_startEvent.Count == 0)
	        		return _startEvent;
	        	// Example: after _startEvent receives 10 and 20, the first read with the wrapper's
	        	// list empty creates an EvalueListInt from _startEvent and returns its m_value.
	        	// Later reads return that list while it stays non-empty, without rebuilding.
	        	if (_startEventEvalue.m_value.Count == 0)
	        		_startEventEvalue = new EvalueListInt(_startEvent);
	        	return _startEventEvalue.m_value; 
        	}
        }
        private readonly global::System.Collections.Generic.List<int> _endEvent = new global::System.Collections.Generic.List<int>();
        private EvalueListInt _endEventEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(13, Name="endEvent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> endEvent
        {
            get 
            { 
	        	// endEvent follows the same two-step switch, using its own raw list and its own
	        	// wrapper, separate from startEvent's.
	        	if (_endEvent.Count == 0)
	        		return _endEvent;
	        	if (_endEventEvalue.m_value.Count == 0)
	        		_endEventEvalue = new EvalueListInt(_endEvent);
	        	return _endEventEvalue.m_value; 
        	}
        }
        /// <summary>
        /// The only float member of the trigger, encoded as a fixed four-byte value and starting at
        /// 0f.
        /// </summary>
        private EvalueFloat _camDeltaHeight = new EvalueFloat(0f);
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name="camDeltaHeight", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float camDeltaHeight
        {
            get { return _camDeltaHeight.m_value; }
            set { _camDeltaHeight.m_value = value; }
        }
        /// <summary>
        /// animStartCtl and animEndCtl are plain int codes. This type attaches no meaning or range
        /// to them.
        /// </summary>
        private EvalueInit _animStartCtl = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name="animStartCtl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int animStartCtl
        {
            get { return _animStartCtl.m_value; }
            set { _animStartCtl.m_value = value; }
        }
        private EvalueInit _animEndCtl = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name="animEndCtl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int animEndCtl
        {
            get { return _animEndCtl.m_value; }
            set { _animEndCtl.m_value = value; }
        }
        /// <summary>
        /// delayTriggerTime is an int, and this type fixes no unit or lower bound for it.
        /// </summary>
        private EvalueInit _delayTriggerTime = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name="delayTriggerTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int delayTriggerTime
        {
            get { return _delayTriggerTime.m_value; }
            set { _delayTriggerTime.m_value = value; }
        }
        /// <summary>
        /// camAngle, camAngleType and camAngleSpeed are three separate required ints, all 0 until
        /// set.
        /// </summary>
        private EvalueInit _camAngle = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name="camAngle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int camAngle
        {
            get { return _camAngle.m_value; }
            set { _camAngle.m_value = value; }
        }
        private EvalueInit _camAngleType = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name="camAngleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int camAngleType
        {
            get { return _camAngleType.m_value; }
            set { _camAngleType.m_value = value; }
        }
        private EvalueInit _camAngleSpeed = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name="camAngleSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int camAngleSpeed
        {
            get { return _camAngleSpeed.m_value; }
            set { _camAngleSpeed.m_value = value; }
        }
        private string _effectName;
        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name="effectName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string effectName
        {
            get { return _effectName; }
            set { _effectName = value; }
        }
        /// <summary>
        /// param0 and param1 are generic ints whose meaning is left to the code that reads the
        /// trigger.
        /// </summary>
        private EvalueInit _param0 = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name="param0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int param0
        {
            get { return _param0.m_value; }
            set { _param0.m_value = value; }
        }
        private EvalueInit _param1 = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name="param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int param1
        {
            get { return _param1.m_value; }
            set { _param1.m_value = value; }
        }
        /// <summary>
        /// Unknown tags land here on decode. The store is created lazily when createIfMissing is
        /// true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
	
	}
    
    /// <summary>
    /// Container for triggers. Tag 1 repeats one ResSceneTrigger message per entry, in stream
    /// order.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResSceneTriggerList")]
    public class ResSceneTriggerList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<ResSceneTrigger> _list = new global::System.Collections.Generic.List<ResSceneTrigger>();
        [global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResSceneTrigger> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
