/*
 * Defines protobuf-net message contracts for a family of world-room messages. Each class maps its
 * properties to numbered protocol buffer fields, so the serializer can turn an instance into bytes
 * and fill a new instance from bytes. The types hold no logic: data goes in through property
 * setters or deserialization and comes out through getters or serialization. Classes that share a
 * suffix form groups, such as CSTWorldRoomJoin, SCTWorldRoomJoin and SCTWorldRoomJoinPush.
 * TWorldRoom and TWorldRoomMember are nested as records inside the list and join messages, and
 * SCTWorldRoomList embeds a whole SCTWorldRoomJoin. Every class implements IExtensible, so fields
 * it does not declare are kept through a read-and-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="TWorldRoom")]
    public partial class TWorldRoom : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// TWorldRoom is the element type of SCTWorldRoomList.rooms. All eleven of its properties
	    /// are marked IsRequired, so protobuf-net writes every field even when it holds 0. The
	    /// empty public constructor lets the serializer and callers create a blank instance: its
	    /// ints start at 0 and its strings at null.
	    /// </summary>
	    public TWorldRoom() {}
	    
        private int _rid;
        /// <summary>
        /// Tag 1 is what identifies this value on the wire. The tag numbers, not the property names
        /// or their order in the class, must match on both ends for each side to read the other's
        /// bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="rid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private int _leader;
        /// <summary>
        /// leader is declared second but carries tag 9. Readers match fields by tag, so moving this
        /// declaration changes nothing on the wire, but renumbering the tag does.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired = true, Name="leader", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int leader
        {
            get { return _leader; }
            set { _leader = value; }
        }
        private string _name;
        /// <summary>
        /// DataFormat.Default writes a string as a length-prefixed UTF-8 field. For example, a
        /// three-letter ASCII name costs one key byte ((2&lt;&lt;3)|2 = 18), one length byte (3)
        /// and three data bytes, which is five bytes in all.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name="name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _avatar;
        /// <summary>
        /// TwosComplement writes the int as a plain varint, so small non-negative values are cheap
        /// and negative ones are costly. For example, 5 takes one byte, 300 takes two bytes (0xAC
        /// 0x02), and -1 takes ten bytes because it is sign-extended to 64 bits before encoding.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name="avatar", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int avatar
        {
            get { return _avatar; }
            set { _avatar = value; }
        }
        private int _level;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name="level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _fight;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name="fight", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        private int _member_num;
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name="member_num", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int member_num
        {
            get { return _member_num; }
            set { _member_num = value; }
        }
        private int _reward_times;
        [ProtoBuf.ProtoMember(7, IsRequired = true, Name="reward_times", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int reward_times
        {
            get { return _reward_times; }
            set { _reward_times = value; }
        }
        private int _status;
        [ProtoBuf.ProtoMember(8, IsRequired = true, Name="status", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _zid;
        [ProtoBuf.ProtoMember(10, IsRequired = true, Name="zid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int zid
        {
            get { return _zid; }
            set { _zid = value; }
        }
        private string _zname;
        [ProtoBuf.ProtoMember(11, IsRequired = true, Name="zname", DataFormat = ProtoBuf.DataFormat.Default)]
        public string zname
        {
            get { return _zname; }
            set { _zname = value; }
        }
        /// <summary>
        /// Holds any fields that were read from input under tags this class does not declare. It
        /// stays null until protobuf-net asks for it with createIfMissing set to true, and whatever
        /// it holds is written back out when the instance is serialized again.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it can be reached only through an
        /// IExtensible reference. It delegates to Extensible.GetExtensionObject, which allocates
        /// the buffer into the ref field on first use when createIfMissing is true. Otherwise it
        /// returns the buffer that already exists, or null.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="TWorldRoomMember")]
    public partial class TWorldRoomMember : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// TWorldRoomMember is the element type of SCTWorldRoomJoin.others and the payload of
	    /// SCTWorldRoomJoinPush. All fifteen of its properties are required, so each one is written
	    /// even when it is 0. As in TWorldRoom, the string fields start as null.
	    /// </summary>
	    public TWorldRoomMember() {}
	    
        private int _rid;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="rid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private string _name;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name="name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _avatar;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name="avatar", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int avatar
        {
            get { return _avatar; }
            set { _avatar = value; }
        }
        private int _level;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name="level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _fight;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name="fight", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int fight
        {
            get { return _fight; }
            set { _fight = value; }
        }
        private int _vip;
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name="vip", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        private int _gid;
        [ProtoBuf.ProtoMember(7, IsRequired = true, Name="gid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int gid
        {
            get { return _gid; }
            set { _gid = value; }
        }
        private string _gname;
        [ProtoBuf.ProtoMember(8, IsRequired = true, Name="gname", DataFormat = ProtoBuf.DataFormat.Default)]
        public string gname
        {
            get { return _gname; }
            set { _gname = value; }
        }
        private int _title;
        [ProtoBuf.ProtoMember(9, IsRequired = true, Name="title", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int title
        {
            get { return _title; }
            set { _title = value; }
        }
        private int _title_hide;
        /// <summary>
        /// title_hide is an int, not a bool, so any 32-bit value passes through unchanged. Nothing
        /// here limits it to 0 and 1.
        /// </summary>
        [ProtoBuf.ProtoMember(10, IsRequired = true, Name="title_hide", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int title_hide
        {
            get { return _title_hide; }
            set { _title_hide = value; }
        }
        private int _zid;
        [ProtoBuf.ProtoMember(11, IsRequired = true, Name="zid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int zid
        {
            get { return _zid; }
            set { _zid = value; }
        }
        private string _zname;
        [ProtoBuf.ProtoMember(12, IsRequired = true, Name="zname", DataFormat = ProtoBuf.DataFormat.Default)]
        public string zname
        {
            get { return _zname; }
            set { _zname = value; }
        }
        private int _country;
        /// <summary>
        /// The tags jump from 12 to 16, and tags 13 to 15 are not declared in this class. Input
        /// carrying those tags lands in extensionObject, and giving one of those numbers to a new
        /// property would change how such input is read. Tags 16 and up also need a two-byte key
        /// (16&lt;&lt;3 = 128, encoded as 0x80 0x01), so country, country_job and peerage each cost
        /// one more byte than a field with a tag of 15 or below.
        /// </summary>
        [ProtoBuf.ProtoMember(16, IsRequired = true, Name="country", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int country
        {
            get { return _country; }
            set { _country = value; }
        }
        private int _country_job;
        [ProtoBuf.ProtoMember(17, IsRequired = true, Name="country_job", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int country_job
        {
            get { return _country_job; }
            set { _country_job = value; }
        }
        private int _peerage;
        [ProtoBuf.ProtoMember(18, IsRequired = true, Name="peerage", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int peerage
        {
            get { return _peerage; }
            set { _peerage = value; }
        }
        /// <summary>
        /// Each instance has its own unknown-field buffer. Unknown data on one member inside a list
        /// therefore stays with that member and is not merged into the enclosing message.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="CSTWorldRoomList")]
    public partial class CSTWorldRoomList : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// The only field is a required world_id, so even the value 0 is written. A default
	    /// instance therefore serializes to two bytes: key 0x08 for field 1, then value 0x00.
	    /// </summary>
	    public CSTWorldRoomList() {}
	    
        private int _world_id;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="world_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int world_id
        {
            get { return _world_id; }
            set { _world_id = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="SCTWorldRoomList")]
    public partial class SCTWorldRoomList : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// SCTWorldRoomList combines a required count, a repeated list of TWorldRoom records and an
	    /// optional nested SCTWorldRoomJoin. Only times is written unconditionally.
	    /// </summary>
	    public SCTWorldRoomList() {}
	    
        private int _times;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="times", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }
        /// <summary>
        /// The list is created once and exposed without a setter. protobuf-net adds decoded entries
        /// to this existing list, so deserializing into an instance that already holds rooms
        /// appends the new entries after the old ones. Each element is written as its own
        /// length-prefixed tag-2 entry, and an empty list writes nothing.
        /// </summary>
        private readonly List<TWorldRoom> _rooms = new List<TWorldRoom>();
        [ProtoBuf.ProtoMember(2, Name="rooms", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<TWorldRoom> rooms
        {
            get { return _rooms; }
        }
	
        /// <summary>
        /// myroom reuses the whole SCTWorldRoomJoin shape, including its others list, as a nested
        /// message under tag 3. It defaults to null, and null means the field is left out, so
        /// readers must check for null before using it.
        /// </summary>
        private SCTWorldRoomJoin _myroom = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name="myroom", DataFormat = ProtoBuf.DataFormat.Default)]
        public SCTWorldRoomJoin myroom
        {
            get { return _myroom; }
            set { _myroom = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="CSTWorldRoomCreate")]
    public partial class CSTWorldRoomCreate : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// Both fields are required. A default instance therefore still sends world_id 0 and
	    /// reward_times 0 rather than an empty body.
	    /// </summary>
	    public CSTWorldRoomCreate() {}
	    
        private int _world_id;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="world_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int world_id
        {
            get { return _world_id; }
            set { _world_id = value; }
        }
        private int _reward_times;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name="reward_times", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int reward_times
        {
            get { return _reward_times; }
            set { _reward_times = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="SCTWorldRoomCreate")]
    public partial class SCTWorldRoomCreate : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// The reply shape here is a single required rid under tag 1, so a default instance writes
	    /// rid 0.
	    /// </summary>
	    public SCTWorldRoomCreate() {}
	    
        private int _rid;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="rid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="CSTWorldRoomJoin")]
    public partial class CSTWorldRoomJoin : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// Here wid is required under tag 1. In SCTWorldRoomJoin the property of the same name is
	    /// optional under tag 5. Tags are scoped to each class, so bytes of one type cannot be read
	    /// as the other.
	    /// </summary>
	    public CSTWorldRoomJoin() {}
	    
        private int _wid;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="wid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int wid
        {
            get { return _wid; }
            set { _wid = value; }
        }
        private int _rid;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name="rid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="SCTWorldRoomJoin")]
    public partial class SCTWorldRoomJoin : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// SCTWorldRoomJoin is serialized on its own and also nested as SCTWorldRoomList.myroom. A
	    /// change to its fields changes both messages.
	    /// </summary>
	    public SCTWorldRoomJoin() {}
	    
        private int _rid;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="rid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private int _leader;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name="leader", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int leader
        {
            get { return _leader; }
            set { _leader = value; }
        }
        private int _reward_times;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name="reward_times", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int reward_times
        {
            get { return _reward_times; }
            set { _reward_times = value; }
        }
        /// <summary>
        /// The others list behaves like rooms in SCTWorldRoomList: it is created once and filled by
        /// appending. Each TWorldRoomMember is written as its own tag-4 entry, and an empty list
        /// adds no bytes.
        /// </summary>
        private readonly List<TWorldRoomMember> _others = new List<TWorldRoomMember>();
        [ProtoBuf.ProtoMember(4, Name="others", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<TWorldRoomMember> others
        {
            get { return _others; }
        }
	
        /// <summary>
        /// Because of DefaultValue(0) and IsRequired = false, protobuf-net omits wid when it equals
        /// 0, and input without it leaves 0. A sent 0 and a missing field therefore look the same
        /// to the receiver.
        /// </summary>
        private int _wid = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name="wid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int wid
        {
            get { return _wid; }
            set { _wid = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="SCTWorldRoomJoinPush")]
    public partial class SCTWorldRoomJoinPush : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// This message wraps exactly one TWorldRoomMember under tag 1, which has the same shape as
	    /// one element of SCTWorldRoomJoin.others.
	    /// </summary>
	    public SCTWorldRoomJoinPush() {}
	    
        /// <summary>
        /// The member starts as null, so a freshly constructed push carries no member data until
        /// one is assigned.
        /// </summary>
        private TWorldRoomMember _member = null;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="member", DataFormat = ProtoBuf.DataFormat.Default)]
        public TWorldRoomMember member
        {
            get { return _member; }
            set { _member = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="CSTWorldRoomLeave")]
    public partial class CSTWorldRoomLeave : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// CSTWorldRoomLeave declares no fields. An instance without captured extension data
	    /// serializes to zero bytes, so only its type tells it apart from other empty messages.
	    /// </summary>
	    public CSTWorldRoomLeave() {}
	    
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="SCTWorldRoomLeave")]
    public partial class SCTWorldRoomLeave : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// SCTWorldRoomLeave has the same empty shape as CSTWorldRoomLeave. The bytes of the two
	    /// are identical, and only the separate types keep them apart in code.
	    /// </summary>
	    public SCTWorldRoomLeave() {}
	    private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="SCTWorldRoomLeavePush")]
    public partial class SCTWorldRoomLeavePush : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// Both fields are required ints, so rid 0 and why 0 are still written.
	    /// </summary>
	    public SCTWorldRoomLeavePush() {}
	    
        private int _rid;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="rid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private int _why;
        /// <summary>
        /// why is a bare int. This class defines no set of allowed values, and any 32-bit value
        /// round-trips.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name="why", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int why
        {
            get { return _why; }
            set { _why = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="CSTWorldRoomKick")]
    public partial class CSTWorldRoomKick : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// CSTWorldRoomKick carries a single required rid under tag 1, the same wire shape as
	    /// CSTWorldRoomInvite and SCTWorldRoomCreate.
	    /// </summary>
	    public CSTWorldRoomKick() {}
	    
        private int _rid;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="rid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="SCTWorldRoomKick")]
    public partial class SCTWorldRoomKick : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// SCTWorldRoomKick declares no fields, so it encodes to nothing beyond any extension data
	    /// it holds.
	    /// </summary>
	    public SCTWorldRoomKick() {}
	    private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="CSTWorldRoomInvite")]
    public partial class CSTWorldRoomInvite : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// CSTWorldRoomInvite matches CSTWorldRoomKick byte for byte. Only the class type separates
	    /// the two.
	    /// </summary>
	    public CSTWorldRoomInvite() {}
	    
        private int _rid;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="rid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="SCTWorldRoomInvite")]
    public partial class SCTWorldRoomInvite : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// SCTWorldRoomInvite is empty, like the other bodies that declare no fields.
	    /// </summary>
	    public SCTWorldRoomInvite() {}
	    private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="SCTWorldRoomInvitePush")]
    public partial class SCTWorldRoomInvitePush : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// The four required fields are always written. vip is written only when it is not 0.
	    /// </summary>
	    public SCTWorldRoomInvitePush() {}
	    
        private int _rid;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="rid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private int _wid;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name="wid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int wid
        {
            get { return _wid; }
            set { _wid = value; }
        }
        private int _trid;
        /// <summary>
        /// trid uses tag 3 here but tag 2 in CSTWorldRoomReply, and rid sits at tag 1 in both.
        /// Values moved between the two types must go through the properties, not through raw
        /// bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name="trid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int trid
        {
            get { return _trid; }
            set { _trid = value; }
        }
        private string _name;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name="name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
	
        /// <summary>
        /// Optional with a default of 0, so a vip of 0 adds no bytes and cannot be told apart from
        /// an absent field.
        /// </summary>
        private int _vip = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name="vip", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="CSTWorldRoomReply")]
    public partial class CSTWorldRoomReply : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// All three ints are required. A default instance therefore sends rid, trid and reply as
	    /// 0, six bytes in all.
	    /// </summary>
	    public CSTWorldRoomReply() {}
	    
        private int _rid;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="rid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private int _trid;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name="trid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int trid
        {
            get { return _trid; }
            set { _trid = value; }
        }
        private int _reply;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name="reply", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int reply
        {
            get { return _reply; }
            set { _reply = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="SCTWorldRoomReplyPush")]
    public partial class SCTWorldRoomReplyPush : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// SCTWorldRoomReplyPush pairs reply with a string name instead of trid. Its tags 1 to 3
	    /// line up with rid, name and reply in that order.
	    /// </summary>
	    public SCTWorldRoomReplyPush() {}
	    
        private int _rid;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="rid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private string _name;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name="name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _reply;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name="reply", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int reply
        {
            get { return _reply; }
            set { _reply = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="CSTWorldRoomInviteWorld")]
    public partial class CSTWorldRoomInviteWorld : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// CSTWorldRoomInviteWorld is empty and encodes to zero bytes unless extension data was
	    /// captured.
	    /// </summary>
	    public CSTWorldRoomInviteWorld() {}
	    private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="SCTWorldRoomInviteWorld")]
    public partial class SCTWorldRoomInviteWorld : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// SCTWorldRoomInviteWorld is also empty, with the same bytes as CSTWorldRoomInviteWorld.
	    /// </summary>
	    public SCTWorldRoomInviteWorld() {}
	    private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="SCTWorldRoomInviteWorldPush")]
    public partial class SCTWorldRoomInviteWorldPush : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// SCTWorldRoomInviteWorldPush has five required fields followed by three optional ints
	    /// (vip, country and avatar_id). Each optional int is left out when it equals 0, so a
	    /// receiver sees 0 either way.
	    /// </summary>
	    public SCTWorldRoomInviteWorldPush() {}
	    
        private int _rid;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="rid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private int _world_id;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name="world_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int world_id
        {
            get { return _world_id; }
            set { _world_id = value; }
        }
        private int _trid;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name="trid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int trid
        {
            get { return _trid; }
            set { _trid = value; }
        }
        private int _level;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name="level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private string _name;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name="name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
	
        private int _vip = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name="vip", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
	
        private int _country = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoBuf.ProtoMember(7, IsRequired = false, Name="country", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int country
        {
            get { return _country; }
            set { _country = value; }
        }
	
        private int _avatar_id = default(int);
        /// <summary>
        /// avatar_id is a separate property from the avatar fields of TWorldRoom and
        /// TWorldRoomMember, with its own name and tag. A value copied across must be assigned by
        /// hand.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoBuf.ProtoMember(8, IsRequired = false, Name="avatar_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int avatar_id
        {
            get { return _avatar_id; }
            set { _avatar_id = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="CSTWorldRoomReady")]
    public partial class CSTWorldRoomReady : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// is_ready is an int, not a bool, so any 32-bit value is carried. Because it is required,
	    /// a value of 0 is still written.
	    /// </summary>
	    public CSTWorldRoomReady() {}
	    
        private int _is_ready;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="is_ready", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int is_ready
        {
            get { return _is_ready; }
            set { _is_ready = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="SCTWorldRoomReady")]
    public partial class SCTWorldRoomReady : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// SCTWorldRoomReady declares no fields, so its body is empty on the wire.
	    /// </summary>
	    public SCTWorldRoomReady() {}
	    private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, ProtoBuf.ProtoContract(Name="SCTWorldRoomReadyPush")]
    public partial class SCTWorldRoomReadyPush : ProtoBuf.IExtensible
    {
	    /// <summary>
	    /// SCTWorldRoomReadyPush pairs an rid with an is_ready value. Both are required, so a
	    /// default instance encodes rid 0 and is_ready 0 in four bytes.
	    /// </summary>
	    public SCTWorldRoomReadyPush() {}
	    
        private int _rid;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name="rid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private int _is_ready;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name="is_ready", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int is_ready
        {
            get { return _is_ready; }
            set { _is_ready = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
