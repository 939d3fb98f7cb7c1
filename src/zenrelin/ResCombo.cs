/*
 * Defines two protobuf-net contracts for combo records. ResComboID is a two-integer key made of ID
 * and ComboID, with value equality and a matching hash. ResCombo is a row that embeds that key as
 * field 1, alongside skill, weapon, priority and level integers, a Key string, a repeated Conditon
 * list and an Iscleankey flag. Every integer sits in an EvalueInit wrapper and is read and written
 * through its m_value, and the list passes through an EvalueListInt wrapper once it has items.
 * Because ResComboID overrides Equals and GetHashCode, ResCombo rows can be looked up by their ID
 * in hash-based collections.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace zenrelin
{
    /// <summary>
    /// A composite key: two instances with the same ID and ComboID are equal, and protobuf writes
    /// both fields as required fields 1 and 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResComboID")]
    public class ResComboID : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net calls this parameterless constructor when it creates the key during
        /// deserialization, so both fields start at 0.
        /// </summary>
        public ResComboID() { }

        /// <summary>
        /// Holds any fields in the stream that this contract has no member for, so they survive a
        /// read-then-write round trip. GetExtensionObject creates it on demand.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The property reads and writes this wrapper's m_value instead of a plain int field.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {

            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        private EvalueInit _ComboID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ComboID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ComboID
        {

            get { return _ComboID.m_value; }
            set { _ComboID.m_value = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Assigns through the properties, so the values land in the same wrappers that
        /// deserialization fills.
        /// </summary>
        public ResComboID(int ID_, int ComboID_)
        {
            ID = ID_;
            ComboID = ComboID_;
        }

        /// <summary>
        /// Combines the two fields arithmetically: ID 3 with ComboID 7 gives 3 * 1000 + 7 = 3007.
        /// Equal keys always produce equal hashes, because the hash uses only the two fields that
        /// Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return ID * 1000 + ComboID;
        }

        /// <summary>
        /// Compares both fields. obj is dereferenced directly, so it must be non-null.
        /// </summary>
        public bool Equals(ResComboID obj)
        {
            return obj.ID == ID && obj.ComboID == ComboID;
        }

        /// <summary>
        /// Returns false for null or for any object that is not a ResComboID, and otherwise uses
        /// the typed comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            ResComboID rMonsterID = obj as ResComboID;
            if (rMonsterID == null)
            {
                return false;
            }
            return Equals(rMonsterID);
        }
    }

    /// <summary>
    /// One combo row, keyed by an embedded ResComboID message in field 1. Fields 2 to 9 and 11 are
    /// required integers, and field 10 is a repeated list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResCombo")]
    public class ResCombo : global::ProtoBuf.IExtensible
    {
        public ResCombo() { }

        /// <summary>
        /// This field is not initialised, so it stays null until it is assigned or read from the
        /// stream.
        /// </summary>
        private ResComboID _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ResComboID ID
        {

            get { return _ID; }
            set { _ID = value; }
        }
        private EvalueInit _SkillID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SkillID
        {

            get { return _SkillID.m_value; }
            set { _SkillID.m_value = value; }
        }

        private EvalueInit _NeedWeapon = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"NeedWeapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int NeedWeapon
        {

            get { return _NeedWeapon.m_value; }
            set { _NeedWeapon.m_value = value; }
        }

        private string _Key;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Key
        {

            get { return _Key; }
            set { _Key = value; }
        }
        private EvalueInit _Begin = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Begin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Begin
        {

            get { return _Begin.m_value; }
            set { _Begin.m_value = value; }
        }
        private EvalueInit _Priority = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"Priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Priority
        {

            get { return _Priority.m_value; }
            set { _Priority.m_value = value; }
        }
        private EvalueInit _NextSkill = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"NextSkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int NextSkill
        {

            get { return _NextSkill.m_value; }
            set { _NextSkill.m_value = value; }
        }
        private EvalueInit _Level = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Level
        {

            get { return _Level.m_value; }
            set { _Level.m_value = value; }
        }
        private EvalueInit _SkillLevel = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"SkillLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SkillLevel
        {

            get { return _SkillLevel.m_value; }
            set { _SkillLevel.m_value = value; }
        }


        /// <summary>
        /// Backing list for repeated field 10. It is readonly and the property has no setter, so
        /// the list is filled in place and never replaced.
        /// </summary>
        private readonly List<int> _Conditon = new List<int>();
        [global::ProtoBuf.ProtoMember(10, Name = @"Conditon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> Conditon
        {

            // While _Conditon is empty, the getter returns it directly, so items added in that
            // state go into _Conditon. Once it has items, the first read builds an EvalueListInt
            // from it, and later reads return that wrapper's m_value. The wrapper is rebuilt only
            // while its list is empty.
            get
            {
                if (_Conditon.Count == 0) return _Conditon;
                if (_ConditonEvalue.m_value.Count == 0)
                    _ConditonEvalue = new EvalueListInt(_Conditon);
                return _ConditonEvalue.m_value;
            }
        }
        private EvalueListInt _ConditonEvalue = new EvalueListInt();
        private EvalueInit _Iscleankey = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"Iscleankey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Iscleankey
        {

            get { return _Iscleankey.m_value; }
            set { _Iscleankey.m_value = value; }
        }

        /// <summary>
        /// Keeps unknown fields, as in ResComboID, so they are written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
