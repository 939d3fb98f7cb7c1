/*
 * A message of two required ints, id and num, each kept in the m_value of its own EvalueInit
 * object created with 0 rather than in a plain int field.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ItemNum")]
    public partial class ItemNum : IExtensible
    {
        private EvalueInit _id = new EvalueInit (0);
        /// <summary>
        /// The ProtoMember attribute sits on the property, so protobuf-net reads and writes id
        /// through _id.m_value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }

        private EvalueInit _num = new EvalueInit(0);
        [ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
