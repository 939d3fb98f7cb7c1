/*
 * A platform bind request made of two required CSPlatformLoginReq messages, src as field 1 and
 * dest as field 2; CSPackageBody carries it as pbindReq at tag 10.
 */
using System;
using ProtoBuf;

namespace login
{
    [Serializable, ProtoContract(Name = @"CSPlatformBindReq")]
    public partial class CSPlatformBindReq : IExtensible
    {
        private login.CSPlatformLoginReq _src;
        /// <summary>
        /// Required message fields are written on each serialization, so src and dest should both
        /// be assigned before the request is sent.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"src", DataFormat = DataFormat.Default)]
        public login.CSPlatformLoginReq src
        {
            get { return _src; }
            set { _src = value; }
        }
        private login.CSPlatformLoginReq _dest;
        [ProtoMember(2, IsRequired = true, Name = @"dest", DataFormat = DataFormat.Default)]
        public login.CSPlatformLoginReq dest
        {
            get { return _dest; }
            set { _dest = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
