/*
 * Maps IDs to weapon animation settings for protobuf-net. ResWeaponAnimList holds a list of
 * ResWeaponAnim, and each entry has an int ID, an AnimName string and a float StartTime. The ID
 * and StartTime values sit in EvalueInit and EvalueFloat wrappers read through m_value.
 */
namespace zenrelin
{
	[global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResWeaponAnim")]
    public class ResWeaponAnim : global::ProtoBuf.IExtensible
	{
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        /// <summary>
        /// AnimName has no default, so it reads null until set or decoded.
        /// </summary>
        private string _AnimName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="AnimName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string AnimName
        {
            get { return _AnimName; }
            set { _AnimName = value; }
        }
        /// <summary>
        /// StartTime starts at 0f and is written as a fixed four-byte float.
        /// </summary>
        private EvalueFloat _StartTime = new EvalueFloat(0f);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="StartTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float StartTime
        {
            get { return _StartTime.m_value; }
            set { _StartTime.m_value = value; }
        }
        /// <summary>
        /// Keeps unknown fields; the store is created only on request.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    
    /// <summary>
    /// Container whose tag 1 repeats one ResWeaponAnim per entry, in stream order.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResWeaponAnimList")]
    public class ResWeaponAnimList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<ResWeaponAnim> _list = new global::System.Collections.Generic.List<ResWeaponAnim>();
        [global::ProtoBuf.ProtoMember(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResWeaponAnim> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
