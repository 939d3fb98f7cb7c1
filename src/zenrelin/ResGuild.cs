/*
 * Describes one ResGuild record for protobuf-net with tags 1 to 19. It holds required integers in
 * EvalueInit wrappers, the string minelv, five repeated integer lists, and nested lists of
 * ResGuildMineShowList and ResEscort records. Each of the five integer lists keeps a raw List<int>
 * and a paired EvalueListInt. Its getter hands out the raw list while that list is empty; once it
 * has items, the getter builds the wrapper from it and hands out the wrapper's list. The nested
 * record lists are plain readonly lists filled by appending.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResGuild")]
    public class ResGuild : IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        private EvalueInit _memberNum = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"memberNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int memberNum
        {
            get { return _memberNum.m_value; }
            set { _memberNum.m_value = value; }
        }

        private EvalueInit _generalNum = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"generalNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int generalNum
        {
            get { return _generalNum.m_value; }
            set { _generalNum.m_value = value; }
        }
        private EvalueInit _exp = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp.m_value; }
            set { _exp.m_value = value; }
        }

        private EvalueInit _open = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"open", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int open
        {
            get { return _open.m_value; }
            set { _open.m_value = value; }
        }

        /// <summary>
        /// minelv is the only string here, a plain field that stays null until set, while its
        /// neighbours read 0 on a new instance.
        /// </summary>
        private string _minelv;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"minelv", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string minelv
        {
            get { return _minelv; }
            set { _minelv = value; }
        }
        private EvalueInit _minereq = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"minereq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int minereq
        {
            get { return _minereq.m_value; }
            set { _minereq.m_value = value; }
        }

        private EvalueInit _minegift = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"minegift", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int minegift
        {
            get { return _minegift.m_value; }
            set { _minegift.m_value = value; }
        }

        /// <summary>
        /// Raw backing list for mine. It is what the getter returns while empty, so items added to
        /// an empty mine land here.
        /// </summary>
        private readonly List<int> _mine = new List<int>();
        /// <summary>
        /// Starts as a default EvalueListInt whose m_value must be non-null, since the getter reads
        /// its Count.
        /// </summary>
        private EvalueListInt _mineEvalue = new EvalueListInt();
        /// <summary>
        /// No packed encoding is set, so each element of this repeated int field is written as its
        /// own tag-9 varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name = @"mine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> mine
        {
            get
            {
                // An empty raw list is returned as it is, so callers that add to a fresh instance
                // fill _mine and the wrapper is not built.
                if (_mine.Count == 0)
                    return _mine;
                // Rebuilt only when the wrapper list is empty. For example, after mine receives 3
                // and 5, the first read sees counts 2 and 0 and builds the wrapper from _mine;
                // later reads find a nonzero count and return the same wrapper list. If that list
                // is later emptied, the next read rebuilds it from _mine.
                if (_mineEvalue.m_value.Count == 0)
                    _mineEvalue = new EvalueListInt(_mine);
                // Once _mine has items, callers receive the wrapper's list rather than _mine
                // itself.
                return _mineEvalue.m_value;
            }
        }

        /// <summary>
        /// minedrop repeats the mine pattern on tag 10: it returns the raw list while empty and the
        /// wrapper list once it holds items.
        /// </summary>
        private readonly List<int> _minedrop = new List<int>();
        private EvalueListInt _minedropEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(10, Name = @"minedrop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> minedrop
        {
            get
            {
                if (_minedrop.Count == 0)
                    return _minedrop;
                if (_minedropEvalue.m_value.Count == 0)
                    _minedropEvalue = new EvalueListInt(_minedrop);
                return _minedropEvalue.m_value;
            }
        }

        private EvalueInit _minecrit = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"minecrit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int minecrit
        {
            get { return _minecrit.m_value; }
            set { _minecrit.m_value = value; }
        }

        private EvalueInit _minecritnum = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"minecritnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int minecritnum
        {
            get { return _minecritnum.m_value; }
            set { _minecritnum.m_value = value; }
        }

        /// <summary>
        /// minetimes on tag 13 follows the same raw-then-wrapper rule as mine.
        /// </summary>
        private readonly List<int> _minetimes = new List<int>();
        private EvalueListInt _minetimesEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(13, Name = @"minetimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> minetimes
        {
            get
            {
                if (_minetimes.Count == 0)
                    return _minetimes;
                if (_minetimesEvalue.m_value.Count == 0)
                    _minetimesEvalue = new EvalueListInt(_minetimes);
                return _minetimesEvalue.m_value;
            }
        }

        /// <summary>
        /// mineexp on tag 14 uses the same rule, so once items exist, the list it returns is the
        /// wrapper's list and not _mineexp itself.
        /// </summary>
        private readonly List<int> _mineexp = new List<int>();
        private EvalueListInt _mineexpEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(14, Name = @"mineexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> mineexp
        {
            get
            {
                if (_mineexp.Count == 0)
                    return _mineexp;
                if (_mineexpEvalue.m_value.Count == 0)
                    _mineexpEvalue = new EvalueListInt(_mineexp);
                return _mineexpEvalue.m_value;
            }
        }

        private EvalueInit _minelimit = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"minelimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int minelimit
        {
            get { return _minelimit.m_value; }
            set { _minelimit.m_value = value; }
        }

        /// <summary>
        /// mineprice on tag 16 is the last of the five lists with the raw-then-wrapper getter.
        /// </summary>
        private readonly List<int> _mineprice = new List<int>();
        private EvalueListInt _minepriceEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(16, Name = @"mineprice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> mineprice
        {
            get
            {
                if (_mineprice.Count == 0)
                    return _mineprice;
                if (_minepriceEvalue.m_value.Count == 0)
                    _minepriceEvalue = new EvalueListInt(_mineprice);
                return _minepriceEvalue.m_value;
            }
        }

        /// <summary>
        /// mineshow and escort are ordinary readonly lists with no wrapper, so each getter returns
        /// the same list object every time.
        /// </summary>
        private readonly List<ResGuildMineShowList> _mineshow = new List<ResGuildMineShowList>();
        [global::ProtoBuf.ProtoMember(17, Name = @"mineshow", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ResGuildMineShowList> mineshow
        {
            get { return _mineshow; }
        }

        private readonly List<ResEscort> _escort = new List<ResEscort>();
        [global::ProtoBuf.ProtoMember(18, Name = @"escort", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ResEscort> escort
        {
            get { return _escort; }
        }

        /// <summary>
        /// mineall sits on tag 19 after the two record lists, and it is the highest tag in this
        /// message.
        /// </summary>
        private EvalueInit _mineall = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"mineall", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mineall
        {
            get { return _mineall.m_value; }
            set { _mineall.m_value = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
