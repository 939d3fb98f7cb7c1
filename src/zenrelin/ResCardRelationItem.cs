/*
 * Defines a protobuf-net message that carries one record: an ID, a name, a player level, a list of
 * card ints, a property value, a list of level ints and a score, under wire tags 1 to 7. Each int
 * sits inside an EvalueInit and is read or written through its m_value, so callers see plain ints.
 * The two int lists are read-only properties. Their getters return the raw backing list while it
 * is empty, then switch to a list held by an EvalueListInt.
 */
namespace zenrelin {
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name="ResCardRelationItem")]
    public class ResCardRelationItem : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Tag 1. The wrapper starts at 0, so an unset ID reads as 0. Tag numbers must stay fixed,
        /// or stored data decodes into the wrong members.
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
        private EvalueInit _playerlevel = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="playerlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int playerlevel
        {
            get { return _playerlevel.m_value; }
            set { _playerlevel.m_value = value; }
        }
        /// <summary>
        /// This is the raw list the card getter hands out while it is empty, so a reader that
        /// appends through the getter fills this list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _card = new global::System.Collections.Generic.List<int>();
        private EvalueListInt _cardEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(4, Name="card", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> card
        {
            get
            {
                // Example: with _card holding 3 and 7 and the wrapper's list empty, the getter
                // builds a new EvalueListInt from _card and returns its m_value. A later read that
                // finds that list non-empty returns it directly. From then on, callers get the
                // wrapper's list, not _card.
                if (_card.Count == 0)
                    return _card;
                if (_cardEvalue.m_value.Count == 0)
                    _cardEvalue = new EvalueListInt(_card);
                return _cardEvalue.m_value;
            }
        }
        private EvalueInit _property = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="property", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int property
        {
            get { return _property.m_value; }
            set { _property.m_value = value; }
        }
        private readonly global::System.Collections.Generic.List<int> _level = new global::System.Collections.Generic.List<int>();
        private EvalueListInt _levelEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(6, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> level
        {
            get
            {
                // Same two-step switch as card, using its own raw list and its own wrapper.
                if (_level.Count == 0)
                    return _level;
                if (_levelEvalue.m_value.Count == 0)
                    _levelEvalue = new EvalueListInt(_level);
                return _levelEvalue.m_value;
            }
        }
        private EvalueInit _score = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score.m_value; }
            set { _score.m_value = value; }
        }
        /// <summary>
        /// Keeps fields whose tags this contract does not declare. GetExtensionObject creates the
        /// store only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
