/*
 * Holds a required id and num pair on tags 1 and 2, used for the reward lists of ResGongHuiMap.
 * Both values live in EvalueInit wrappers and read 0 on a fresh instance.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuildReward")]
    public class GuildReward : IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        private EvalueInit _id = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }

        /// <summary>
        /// Because of IsRequired, a message written from this class carries tag 2 even when num is
        /// 0.
        /// </summary>
        private EvalueInit _num = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
