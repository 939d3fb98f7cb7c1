/*
 * Declares protobuf-net message types for table data read by the game, grouped into several
 * contracts that come in pairs: a record type and a Res…List wrapper whose only member is a
 * repeated field of those records. Each int or float property keeps its value in an EvalueInit or
 * EvalueFloat wrapper field and reads or writes through that wrapper's m_value. Nested records
 * (DiamondInfo, ActivityCondition, Item) are plain message-typed properties or lists, so one
 * deserialize call on a wrapper builds the whole object graph. Every type also keeps an IExtension
 * slot so tags it does not declare survive a read-then-write round trip. AvatarID additionally
 * defines value equality and hashing so instances can serve as dictionary or set keys.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using ProtoBuf;
using System.ComponentModel;

//#--------------钻石购买表
namespace zenrelin
{
    /// <summary>
    /// One row of the first diamond table: an integer ID, an optional m_open flag and seven
    /// DiamondInfo sub-messages. The numbers in ProtoMember are the wire tags. A reader pairs data
    /// with properties by tag only, so changing any tag breaks existing serialized files, while
    /// reordering declarations has no effect.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DiamondVer")]
    public class DiamondVer : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The property gets and sets through this wrapper's m_value rather than a plain int. The
        /// same pattern holds for every EvalueInit and EvalueFloat field in the document, so any
        /// code reading the raw field must also go through m_value.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
        /// <summary>
        /// IsRequired = true makes protobuf-net write this tag on every serialization, even when
        /// the value equals the type default. TwosComplement is the plain varint encoding, so a
        /// negative ID costs ten bytes on the wire, while small positive IDs cost one or two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        /// <summary>
        /// Declared second but carries tag 9, the highest tag in this type, so its place in the
        /// class has no bearing on the binary layout.
        /// </summary>
        private EvalueInit _m_open = new EvalueInit(0);
        /// <summary>
        /// IsRequired = false together with DefaultValue(0) means a value of 0 is left out when
        /// writing. When tag 9 is absent on read, the setter is never called and the field keeps
        /// what its initializer created.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"m_open", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int m_open
        {
            get { return _m_open.m_value; }
            set { _m_open.m_value = value; }
        }

        /// <summary>
        /// Reference-typed sub-message. It stays null on a new instance until a setter runs or the
        /// deserializer finds tag 2. Callers reading dl, tw, vi and the idn fields need to allow
        /// for null on objects built in code.
        /// </summary>
        private DiamondInfo _dl;
        /// <summary>
        /// Marked required, unlike the DiamondInfo fields of DiamondVerNew. This type therefore
        /// holds a fixed set of seven sub-messages on tags 2 to 8.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"dl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DiamondInfo dl
        {
            get { return _dl; }
            set { _dl = value; }
        }

        private DiamondInfo _tw;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"tw", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DiamondInfo tw
        {
            get { return _tw; }
            set { _tw = value; }
        }

        private DiamondInfo _vi;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"vi", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DiamondInfo vi
        {
            get { return _vi; }
            set { _vi = value; }
        }

        /// <summary>
        /// idn, idnA, idnB and idnC use consecutive tags 5 to 8 and share the DiamondInfo type.
        /// They differ only by tag and property name, so code picking one must use the property,
        /// not its position.
        /// </summary>
        private DiamondInfo _idn;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"idn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DiamondInfo idn
        {
            get { return _idn; }
            set { _idn = value; }
        }

        private DiamondInfo _idnA;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"idnA", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DiamondInfo idnA
        {
            get { return _idnA; }
            set { _idnA = value; }
        }

        private DiamondInfo _idnB;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"idnB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DiamondInfo idnB
        {
            get { return _idnB; }
            set { _idnB = value; }
        }

        private DiamondInfo _idnC;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"idnC", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DiamondInfo idnC
        {
            get { return _idnC; }
            set { _idnC = value; }
        }
        /// <summary>
        /// Storage for unknown fields, filled by protobuf-net when the input holds tags this class
        /// does not declare. It is null until the first call that asks for it to be created.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Explicit IExtensible implementation. The Extensible helper creates the extension object
        /// on demand when createIfMissing is true and stores it back through the ref argument.
        /// Later calls therefore reuse the same instance, and unknown tags read in are written out
        /// again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Top-level container for DiamondVer rows. Deserializing a whole table means deserializing one
    /// ResDiamondList.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResDiamondList")]
    public class ResDiamondList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and exposed only by a getter. protobuf-net fills it by adding each decoded
        /// DiamondVer to this existing list rather than assigning a new one. Deserializing into an
        /// instance that already has rows appends to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DiamondVer> _list = new global::System.Collections.Generic.List<DiamondVer>();
        /// <summary>
        /// No IsRequired here: a repeated field is written as one tag-1 entry per row. An empty
        /// list writes nothing and reads back as an empty list, never null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DiamondVer> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

//#----------钻石购买表---------new------
namespace zenrelin
{
    /// <summary>
    /// Second variant of the diamond row. It keeps ID on tag 1 and m_open on tag 9, holds six
    /// optional DiamondInfo members on tags 2 to 7 and one required member on tag 10. No member
    /// uses tag 8.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DiamondVerNew")]
    public class DiamondVerNew : global::ProtoBuf.IExtensible
    {
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        private EvalueInit _m_open = new EvalueInit(0);
        /// <summary>
        /// Same tag and default as DiamondVer.m_open. A value of 0 is omitted on write, and an
        /// absent tag leaves the initializer's wrapper in place.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"m_open", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int m_open
        {
            get { return _m_open.m_value; }
            set { _m_open.m_value = value; }
        }

        /// <summary>
        /// Optional sub-message with DefaultValue(null). A null tl is not written, and tag 2
        /// missing from input leaves tl null. Readers of tl through tlE should test for null before
        /// use.
        /// </summary>
        private DiamondInfo _tl;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"tl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DiamondInfo tl
        {
            get { return _tl; }
            set { _tl = value; }
        }

        /// <summary>
        /// tlA through tlE follow the same optional pattern on tags 3 to 7. They differ only by tag
        /// and name.
        /// </summary>
        private DiamondInfo _tlA;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"tlA", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DiamondInfo tlA
        {
            get { return _tlA; }
            set { _tlA = value; }
        }

        private DiamondInfo _tlB;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"tlB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DiamondInfo tlB
        {
            get { return _tlB; }
            set { _tlB = value; }
        }

        private DiamondInfo _tlC;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"tlC", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DiamondInfo tlC
        {
            get { return _tlC; }
            set { _tlC = value; }
        }

        private DiamondInfo _tlD;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"tlD", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DiamondInfo tlD
        {
            get { return _tlD; }
            set { _tlD = value; }
        }

        private DiamondInfo _tlE;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"tlE", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DiamondInfo tlE
        {
            get { return _tlE; }
            set { _tlE = value; }
        }

        /// <summary>
        /// vn is the one required DiamondInfo in this type and sits on tag 10. Its tag is out of
        /// sequence with the optional group, so a new member must avoid 10 as well as the used
        /// range 1 to 7 and 9.
        /// </summary>
        private DiamondInfo _vn;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"vn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DiamondInfo vn
        {
            get { return _vn; }
            set { _vn = value; }
        }
        /// <summary>
        /// Extension slot for undeclared tags, handled as in the other types, with tag 8 among
        /// those that would land here.
        /// </summary>
        private IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// List wrapper for DiamondVerNew rows. It works like ResDiamondList, and its list is
    /// append-only from the deserializer's view.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResDiamondNewList")]
    public class ResDiamondNewList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<DiamondVerNew> _list = new global::System.Collections.Generic.List<DiamondVerNew>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DiamondVerNew> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}



//#------------钻石表更改ext人民币转钻石表-------
namespace zenrelin {
    /// <summary>
    /// Row type mapping two string keys to an integer target. Unlike the other tables, ID here is a
    /// string, so lookups keyed on it compare text, not numbers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResDiamondEx")]
    public class ResDiamondEx : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Plain string field with no wrapper. It is null on a new instance until set or read from
        /// tag 1.
        /// </summary>
        private string _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Second string key on tag 2, also held without a wrapper and also null until assigned.
        /// </summary>
        private string _IDExt;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"IDExt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string IDExt
        {
            get { return _IDExt; }
            set { _IDExt = value; }
        }

        /// <summary>
        /// Only numeric member of this type. It uses the same EvalueInit pattern and varint
        /// encoding as the integer IDs elsewhere.
        /// </summary>
        private EvalueInit _targetID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"targetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int targetID
        {
            get { return _targetID.m_value; }
            set { _targetID.m_value = value; }
        }
        private IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// List wrapper for ResDiamondEx rows. Its extension members sit together with no blank line,
    /// but they behave the same as in the other wrappers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResDiamondExList")]
    public class ResDiamondExList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<ResDiamondEx> _list = new global::System.Collections.Generic.List<ResDiamondEx>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResDiamondEx> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

//#-----------sg放置游戏其他规则数值----
namespace zenrelin
{
    /// <summary>
    /// Row type pairing an integer ID with a float value and a string symbol. Code wanting a
    /// setting finds the row by ID and reads value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Constant")]
    public class Constant : global::ProtoBuf.IExtensible
    {
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        /// <summary>
        /// Float counterpart of the EvalueInit pattern. The property reads and writes the wrapper's
        /// m_value.
        /// </summary>
        private EvalueFloat _value = new EvalueFloat(0f);
        /// <summary>
        /// FixedSize on a float gives the protobuf fixed32 encoding: always four bytes on the wire,
        /// whatever the value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float value
        {
            get { return _value.m_value; }
            set { _value.m_value = value; }
        }

        /// <summary>
        /// Required string on tag 3. It has no wrapper, so a row built in code has a null symbol
        /// until it is set.
        /// </summary>
        private string _symbol;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"symbol", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }
        private IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// List wrapper for Constant rows.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResConstantList")]
    public class ResConstantList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Constant> _list = new global::System.Collections.Generic.List<Constant>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Constant> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Row type with ten required integers on tags 1 to 10, all with the same wrapper and varint
    /// encoding. A row read from data that carries every field has all ten set from the file.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Gamble")]
    public class Gamble : global::ProtoBuf.IExtensible
    {
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        /// <summary>
        /// costGold and costDiamond (tags 2 and 4) are separate members. Code reading one does not
        /// see the other.
        /// </summary>
        private EvalueInit _costGold = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"costGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int costGold
        {
            get { return _costGold.m_value; }
            set { _costGold.m_value = value; }
        }

        private EvalueInit _goldLib = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"goldLib", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goldLib
        {
            get { return _goldLib.m_value; }
            set { _goldLib.m_value = value; }
        }

        private EvalueInit _costDiamond = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"costDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int costDiamond
        {
            get { return _costDiamond.m_value; }
            set { _costDiamond.m_value = value; }
        }

        /// <summary>
        /// OnceDiamondLib, EquipDiamondLib and CardDiamondLib occupy tags 5, 6 and 7. They are
        /// independent integers with no link to each other in this type.
        /// </summary>
        private EvalueInit _OnceDiamondLib = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"OnceDiamondLib", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OnceDiamondLib
        {
            get { return _OnceDiamondLib.m_value; }
            set { _OnceDiamondLib.m_value = value; }
        }

        private EvalueInit _EquipDiamondLib = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"EquipDiamondLib", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int EquipDiamondLib
        {
            get { return _EquipDiamondLib.m_value; }
            set { _EquipDiamondLib.m_value = value; }
        }

        private EvalueInit _CardDiamondLib = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"CardDiamondLib", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CardDiamondLib
        {
            get { return _CardDiamondLib.m_value; }
            set { _CardDiamondLib.m_value = value; }
        }

        /// <summary>
        /// MustbeLib1 to MustbeLib3 take tags 8 to 10. Adding a member to Gamble must use a tag
        /// above 10 to keep existing data readable.
        /// </summary>
        private EvalueInit _MustbeLib1 = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"MustbeLib1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MustbeLib1
        {
            get { return _MustbeLib1.m_value; }
            set { _MustbeLib1.m_value = value; }
        }

        private EvalueInit _MustbeLib2 = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"MustbeLib2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MustbeLib2
        {
            get { return _MustbeLib2.m_value; }
            set { _MustbeLib2.m_value = value; }
        }

        private EvalueInit _MustbeLib3 = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"MustbeLib3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MustbeLib3
        {
            get { return _MustbeLib3.m_value; }
            set { _MustbeLib3.m_value = value; }
        }
        private IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// List wrapper for Gamble rows.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResGambleList")]
    public class ResGambleList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Gamble> _list = new global::System.Collections.Generic.List<Gamble>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Gamble> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

//#---------sg：活动相关数值----
namespace zenrelin
{

    /// <summary>
    /// Sub-message stored inside Activity.condition rather than at the top level. It holds an ID,
    /// an information string and three more integers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityCondition")]
    public class ActivityCondition : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// ID on tag 1 and id on tag 4 are two distinct members, since C# names are case-sensitive.
        /// Mixing them up reads the wrong field with no compiler error.
        /// </summary>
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
        /// Integer value on tag 3. Here value is an int held in EvalueInit, while Constant.value is
        /// a float.
        /// </summary>
        private EvalueInit _value = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int value
        {
            get { return _value.m_value; }
            set { _value.m_value = value; }
        }

        private EvalueInit _id = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }

        private EvalueInit _num = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }
        private IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Activity row with eighteen tags. Two are repeated sub-message lists (condition on 9 and item
    /// on 16), and the rest are required scalars or strings. A single deserialize fills the whole
    /// nested structure.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Activity")]
    public class Activity : global::ProtoBuf.IExtensible
    {
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        private EvalueInit _maplevel = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"maplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maplevel
        {
            get { return _maplevel.m_value; }
            set { _maplevel.m_value = value; }
        }

        private string _name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private EvalueInit _levellimit = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"levellimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int levellimit
        {
            get { return _levellimit.m_value; }
            set { _levellimit.m_value = value; }
        }

        private EvalueInit _CP = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"CP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CP
        {
            get { return _CP.m_value; }
            set { _CP.m_value = value; }
        }

        /// <summary>
        /// timestart is kept as a raw string and timelimit as an integer. No parsing or checking of
        /// either happens in this type.
        /// </summary>
        private string _timestart;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"timestart", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string timestart
        {
            get { return _timestart; }
            set { _timestart = value; }
        }

        private EvalueInit _timelimit = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"timelimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int timelimit
        {
            get { return _timelimit.m_value; }
            set { _timelimit.m_value = value; }
        }

        private EvalueInit _consume = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"consume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int consume
        {
            get { return _consume.m_value; }
            set { _consume.m_value = value; }
        }

        /// <summary>
        /// Nested repeated message. As with the wrapper lists, it has only a getter and is appended
        /// to on read. An activity with no conditions yields an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ActivityCondition> _condition = new global::System.Collections.Generic.List<ActivityCondition>();
        [global::ProtoBuf.ProtoMember(9, Name = @"condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ActivityCondition> condition
        {
            get { return _condition; }
        }

        private string _icon;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private string _mapinformation;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"mapinformation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mapinformation
        {
            get { return _mapinformation; }
            set { _mapinformation = value; }
        }

        private string _mapname;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"mapname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mapname
        {
            get { return _mapname; }
            set { _mapname = value; }
        }

        private EvalueInit _type = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }

        private EvalueInit _batch = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"batch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int batch
        {
            get { return _batch.m_value; }
            set { _batch.m_value = value; }
        }

        private EvalueInit _monsterlevel = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"monsterlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterlevel
        {
            get { return _monsterlevel.m_value; }
            set { _monsterlevel.m_value = value; }
        }

        /// <summary>
        /// Second repeated member, holding Item messages on tag 16. It is filled the same way as
        /// condition.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Item> _item = new global::System.Collections.Generic.List<Item>();
        [global::ProtoBuf.ProtoMember(16, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Item> item
        {
            get { return _item; }
        }

        /// <summary>
        /// Tag 17, placed after the item list. Tags 17 and 18 follow the list's tag 16, so the wire
        /// order does not follow declaration groups.
        /// </summary>
        private EvalueInit _IDmainlandDifficulty = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"IDmainlandDifficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int IDmainlandDifficulty
        {
            get { return _IDmainlandDifficulty.m_value; }
            set { _IDmainlandDifficulty.m_value = value; }
        }

        private EvalueInit _reclv = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"reclv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reclv
        {
            get { return _reclv.m_value; }
            set { _reclv.m_value = value; }
        }
        private IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// List wrapper for Activity rows, the entry point for reading the activity table.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResActivityList")]
    public class ResActivityList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Activity> _list = new global::System.Collections.Generic.List<Activity>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Activity> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

namespace zenrelin
{



    /// <summary>
    /// Key type made of two integers, avatar and sex, serialized on tags 1 and 2. It overrides
    /// hashing and equality so two separately built instances with equal fields match as dictionary
    /// or set keys.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AvatarID")]
    public class AvatarID : global::ProtoBuf.IExtensible
    {

        private EvalueInit _avatar = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"avatar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int avatar
        {
            get { return _avatar.m_value; }
            set { _avatar.m_value = value; }
        }

        private EvalueInit _sex = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sex
        {
            get { return _sex.m_value; }
            set { _sex.m_value = value; }
        }
        private IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Declaring the two-argument constructor removes C#'s implicit parameterless one. This
        /// empty constructor keeps a no-argument way to create an instance, which protobuf-net uses
        /// during deserialization.
        /// </summary>
        public AvatarID()
        {
        }

        /// <summary>
        /// ID_ goes to avatar and key_ goes to sex, through the properties and so through the
        /// wrappers.
        /// </summary>
        public AvatarID(int ID_, int key_)
        {
            this.avatar = ID_;
            this.sex = key_;
        }


        /// <summary>
        /// Combines the two fields into one int. For example, avatar 12 and sex 1 give 12 * 1000 +
        /// 1 = 12001. Different pairs can share a hash: avatar 2 with sex 0 and avatar 1 with sex
        /// 1000 both give 2000, so hashed lookups rely on Equals to tell them apart. Both fields
        /// have setters, so changing either while the instance is a key in a hashed collection
        /// changes its hash and makes that entry unreachable.
        /// </summary>
        public override int GetHashCode()
        {
            return this.avatar * 1000 + this.sex;
        }

        /// <summary>
        /// Typed overload comparing both fields. It is used directly by callers holding an AvatarID
        /// and by the object overload after its type check.
        /// </summary>
        public bool Equals(AvatarID obj)
        {



            return obj.avatar == this.avatar && obj.sex == this.sex;
        }

        /// <summary>
        /// Overrides the object version so hashed collections and general callers compare by field
        /// values rather than by reference, matching GetHashCode.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to AvatarID return false.
            AvatarID p = obj as AvatarID;
            // The as cast yields null for any object that is not an AvatarID or a subclass of it,
            // so values of other types are never equal to an AvatarID.
            if (p == null)
            {
                return false;
            }


            // Reached only with a non-null AvatarID, so the typed overload always gets a usable
            // argument on this path.
            return Equals(p);

        }

    }
}
