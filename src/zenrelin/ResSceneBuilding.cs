/*
 * Describes scene building records for protobuf-net. ResSceneBuildingList holds a repeated list of
 * ResSceneBuilding. Each building has an ID, name, model and effect name strings, a list of
 * ResVector3 positions, a float effect duration and an int scene type. Int and float values sit
 * inside EvalueInit and EvalueFloat wrappers that are read and written through m_value, while
 * strings are plain fields.
 */
namespace zenrelin
{
	[global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResSceneBuilding")]
    public class ResSceneBuilding : global::ProtoBuf.IExtensible
	{
        
        /// <summary>
        /// Starts at 0 through the wrapper. Because the member is required, it is written even
        /// while still 0.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        /// <summary>
        /// The string members have no initializer, so they read null until set or decoded.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _model;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="model", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string model
        {
            get { return _model; }
            set { _model = value; }
        }
        /// <summary>
        /// bornPos can hold several positions. The list exists from construction and cannot be
        /// reassigned, so callers add to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResVector3> _bornPos = new global::System.Collections.Generic.List<ResVector3>();
        [global::ProtoBuf.ProtoMember(4, Name="bornPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResVector3> bornPos
        {
            get { return _bornPos; }
        }
  
        private string _effectname;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="effectname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string effectname
        {
            get { return _effectname; }
            set { _effectname = value; }
        }
        /// <summary>
        /// FixedSize writes the float as four bytes, the normal protobuf float encoding. The
        /// wrapper starts at 0f.
        /// </summary>
        private EvalueFloat _effectduration = new EvalueFloat(0f);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="effectduration", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float effectduration
        {
            get { return _effectduration.m_value; }
            set { _effectduration.m_value = value; }
        }
        /// <summary>
        /// scenetype is an int code, and this type places no range check on it.
        /// </summary>
        private EvalueInit _scenetype = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="scenetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scenetype
        {
            get { return _scenetype.m_value; }
            set { _scenetype.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Container whose tag 1 repeats one ResSceneBuilding message per entry, kept in stream order.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResSceneBuildingList")]
    public class ResSceneBuildingList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<ResSceneBuilding> _list = new global::System.Collections.Generic.List<ResSceneBuilding>();
        [global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResSceneBuilding> list
        {
            get { return _list; }
        }
        /// <summary>
        /// Stores unknown fields so they survive a decode and re-encode. The store is created only
        /// on request.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
