/*
 * Carries three required integers, id, num and type on tags 1 to 3, as one entry of
 * ResGongHuiMap.mapReward. Like the other records here, each value sits in an EvalueInit wrapper
 * and the properties only forward to its m_value, so a fresh instance reports 0 for all three.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GonghuiMapReward")]
    public class GonghuiMapReward : IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        private EvalueInit _id = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }

        private EvalueInit _num = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }

        /// <summary>
        /// Tag 3 is what sets this record apart from GuildReward, whose id and num use the same
        /// tags 1 and 2.
        /// </summary>
        private EvalueInit _type = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
