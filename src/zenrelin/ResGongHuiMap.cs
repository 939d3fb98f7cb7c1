/*
 * Describes one ResGongHuiMap record for protobuf-net: integer settings, strings, a 64-bit HP and
 * five reward lists, bound to tags 1 to 20 with 12 unused. Integers go through EvalueInit wrappers
 * and HP through an EvalueLone wrapper, while the strings are plain fields that start null. The
 * four GuildReward lists and the GonghuiMapReward list are created with the object and have no
 * setters, so deserialization appends into them. ResGongHuiMapList carries many of these records.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResGongHuiMap")]
    public class ResGongHuiMap : IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Every EvalueInit below starts at 0, so a new instance reads 0 for each integer until it
        /// is assigned or deserialized.
        /// </summary>
        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        private EvalueInit _city = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"city", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int city
        {
            get { return _city.m_value; }
            set { _city.m_value = value; }
        }

        private EvalueInit _openlevel = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"openlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int openlevel
        {
            get { return _openlevel.m_value; }
            set { _openlevel.m_value = value; }
        }

        private EvalueInit _CP = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"CP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CP
        {
            get { return _CP.m_value; }
            set { _CP.m_value = value; }
        }

        private EvalueInit _timelimit = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"timelimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int timelimit
        {
            get { return _timelimit.m_value; }
            set { _timelimit.m_value = value; }
        }

        /// <summary>
        /// icon, map and name are plain string fields with no wrapper, and they hold null until
        /// set.
        /// </summary>
        private string _icon;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private string _map;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"map", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string map
        {
            get { return _map; }
            set { _map = value; }
        }

        private string _name;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// stageReward, finishReward, breakReward and firstReward all hold GuildReward entries
        /// under separate tags 9, 10, 18 and 19, so items from one tag never land in another list.
        /// </summary>
        private readonly List<GuildReward> _stageReward = new List<GuildReward>();
        [global::ProtoBuf.ProtoMember(9, Name = @"stageReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildReward> stageReward
        {
            get { return _stageReward; }
        }

        private readonly List<GuildReward> _finishReward = new List<GuildReward>();
        [global::ProtoBuf.ProtoMember(10, Name = @"finishReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildReward> finishReward
        {
            get { return _finishReward; }
        }

        /// <summary>
        /// mapReward uses GonghuiMapReward, which adds a type on tag 3 to the id and num pair of
        /// GuildReward.
        /// </summary>
        private readonly List<GonghuiMapReward> _mapReward = new List<GonghuiMapReward>();
        [global::ProtoBuf.ProtoMember(11, Name = @"mapReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GonghuiMapReward> mapReward
        {
            get { return _mapReward; }
        }

        /// <summary>
        /// Tag numbering skips 12 here, so a field 12 in the stream has no property and is kept
        /// only in the extension object.
        /// </summary>
        private EvalueInit _BOSSID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"BOSSID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BOSSID
        {
            get { return _BOSSID.m_value; }
            set { _BOSSID.m_value = value; }
        }

        private EvalueInit _monsterlevel = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"monsterlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterlevel
        {
            get { return _monsterlevel.m_value; }
            set { _monsterlevel.m_value = value; }
        }

        private EvalueInit _type = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }
        /// <summary>
        /// HP is a long held in an EvalueLone wrapper. TwosComplement writes it as a 64-bit varint,
        /// so a value of 1000000 takes three bytes.
        /// </summary>
        private EvalueLone _HP = new EvalueLone(0);
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"HP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long HP
        {
            get { return _HP.m_value; }
            set { _HP.m_value = value; }
        }

        private string _image;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"image", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string image
        {
            get { return _image; }
            set { _image = value; }
        }

        /// <summary>
        /// These two reward lists are declared after HP and image, yet they take tags 18 and 19.
        /// The tag, not the position in the class, decides where each list goes on the wire.
        /// </summary>
        private readonly List<GuildReward> _breakReward = new List<GuildReward>();
        [global::ProtoBuf.ProtoMember(18, Name = @"breakReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildReward> breakReward
        {
            get { return _breakReward; }
        }

        private readonly List<GuildReward> _firstReward = new List<GuildReward>();
        [global::ProtoBuf.ProtoMember(19, Name = @"firstReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildReward> firstReward
        {
            get { return _firstReward; }
        }

        /// <summary>
        /// titleName on tag 20 is the highest tag. Like the other strings, it is a plain field that
        /// reads null until set.
        /// </summary>
        private string _titleName;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"titleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string titleName
        {
            get { return _titleName; }
            set { _titleName = value; }
        }

        /// <summary>
        /// Any tag that protobuf-net cannot map to a property, such as 12, is stored through this
        /// holder and written back on reserialization.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
