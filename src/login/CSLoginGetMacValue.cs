/*
 * A protobuf-net message carrying two strings, mac and key, as fields 1 and 2; CSPackageBody
 * carries it as its getMacValue field at tag 9.
 */
using System;
using ProtoBuf;

namespace login
{
    [Serializable, ProtoContract(Name = @"CSLoginGetMacValue")]
    public partial class CSLoginGetMacValue : IExtensible
    {
        private string _mac;
        /// <summary>
        /// IsRequired makes the serializer write this field on every message, so mac should be set
        /// before sending.
        /// </summary>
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
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
