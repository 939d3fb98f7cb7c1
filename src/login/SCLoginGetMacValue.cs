/*
 * A reply message holding one int, value, carried by SCPackageBody at tag 9.
 */
using System;
using ProtoBuf;

namespace login
{
    [Serializable, ProtoContract(Name = @"SCLoginGetMacValue")]
    public partial class SCLoginGetMacValue : IExtensible
    {
        private int _value;
        /// <summary>
        /// Its tag is 3, not 1, matching the value field of CSLoginSetMacValue; tags 1 and 2 are
        /// unused here.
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
