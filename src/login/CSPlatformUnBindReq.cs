/*
 * A platform unbind request: the src platform login message as field 1 and an int type as field 2,
 * carried by CSPackageBody as punbindReq at tag 11.
 */
using System;
using ProtoBuf;

namespace login
{
    [Serializable, ProtoContract(Name = @"CSPlatformUnBindReq")]
    public partial class CSPlatformUnBindReq : IExtensible
    {
        private login.CSPlatformLoginReq _src;
        [ProtoMember(1, IsRequired = true, Name = @"src", DataFormat = DataFormat.Default)]
        public login.CSPlatformLoginReq src
        {
            get { return _src; }
            set { _src = value; }
        }
        private int _type;
        /// <summary>
        /// As a required int, type is written even when 0, so the receiver sees an explicit value
        /// rather than an omitted field.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
