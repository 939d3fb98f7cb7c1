/*
 * A protobuf-net message with the same mac and key strings as CSLoginGetMacValue plus an int value
 * as field 3; CSPackageBody carries it as setMacValue at tag 8.
 */
using System;
using ProtoBuf;

namespace login
{       
    [Serializable, ProtoContract(Name = @"CSLoginSetMacValue")]
    public partial class CSLoginSetMacValue : IExtensible
    {
        private string _mac;
        [ProtoMember(1, IsRequired = true, Name = @"mac", DataFormat = DataFormat.Default)]
        public string mac
        {
            get { return _mac; }
            set { _mac = value; }
        }
        private string _key;
        [ProtoMember(2, IsRequired = true, Name = @"key", DataFormat = DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        private int _value;
        /// <summary>
        /// TwosComplement writes value as a plain varint: 5 takes one byte, while any negative
        /// number takes ten.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
