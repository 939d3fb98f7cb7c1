/*
 * Holds an ID, a name and a mail value on tags 1 to 3, with the integers in EvalueInit wrappers
 * and the name as a plain string. Its tags and wire types match GuildJobItem field for field, so
 * bytes written by one class decode into the other.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResGongHuiJob")]
    public class ResGongHuiJob : IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        private EvalueInit _ID = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        /// <summary>
        /// name starts as null, unlike the integer properties, which read 0 on a new instance.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private EvalueInit _mail = new EvalueInit(0);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"mail", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mail
        {
            get { return _mail.m_value; }
            set { _mail.m_value = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
