/*
 * Defines trainer data for protobuf-net. ResTrainerList carries a list of Trainer. Each Trainer
 * has an ID, master level, power and score, a ratedropID, and a list of TrainerMasterweapon. Each
 * TrainerMasterweapon wraps a single weapon int. That wrapper message makes weapons a repeated
 * sub-message list rather than a repeated int field. Ints are held in EvalueInit wrappers and read
 * or written through m_value.
 */
namespace zenrelin
{
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="TrainerMasterweapon")]
    public class TrainerMasterweapon : global::ProtoBuf.IExtensible
   {
        /// <summary>
        /// The sole member, under tag 1. An entry whose weapon is left at 0 still encodes that 0,
        /// because the member is required.
        /// </summary>
        private EvalueInit _weapon = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="weapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weapon
        {
            get { return _weapon.m_value; }
            set { _weapon.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
   }
   
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="Trainer")]
    public class Trainer : global::ProtoBuf.IExtensible
    {
    	/// <summary>
    	/// Trainer tags 1 to 5 are required ints that all start at 0. Tag 6 is the optional weapon
    	/// list.
    	/// </summary>
    	private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        private EvalueInit _masterlevel = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="masterlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int masterlevel
        {
            get { return _masterlevel.m_value; }
            set { _masterlevel.m_value = value; }
        }
        private EvalueInit _masterpower = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="masterpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int masterpower
        {
            get { return _masterpower.m_value; }
            set { _masterpower.m_value = value; }
        }
        private EvalueInit _masterscore = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="masterscore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int masterscore
        {
            get { return _masterscore.m_value; }
            set { _masterscore.m_value = value; }
        }
        /// <summary>
        /// ratedropID is held like the other scalars, and nothing in this type checks its value.
        /// </summary>
        private EvalueInit _ratedropID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="ratedropID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ratedropID
        {
            get { return _ratedropID.m_value; }
            set { _ratedropID.m_value = value; }
        }
        /// <summary>
        /// Entries are TrainerMasterweapon messages, so each weapon value is read as element.weapon
        /// rather than as a bare int.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TrainerMasterweapon> _masterweapon = new global::System.Collections.Generic.List<TrainerMasterweapon>();
        [global::ProtoBuf.ProtoMember(6, Name="masterweapon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TrainerMasterweapon> masterweapon
        {
            get { return _masterweapon; }
        }
   
        /// <summary>
        /// Stores fields with undeclared tags. The store is created lazily when createIfMissing is
        /// true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Container whose tag 1 repeats one Trainer message per entry, in stream order.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResTrainerList")]
    public class ResTrainerList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Trainer> _list = new global::System.Collections.Generic.List<Trainer>();
        [global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Trainer> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
