/*
 * Collects the payloads an SCPackage body can carry, as optional message fields at tags 1, 2, 3
 * and 9, each null by default and skipped on the wire while null. The serializer writes each
 * non-null field, so several payloads can share one body.
 */
using System;
using ProtoBuf;
using System.ComponentModel;


namespace login
{
   
    [Serializable, ProtoContract(Name = @"SCPackageBody")]
    public partial class SCPackageBody : IExtensible
    {
        private login.SCLoginGetRandRsp _getRandRsp = null;
        [ProtoMember(1, IsRequired = false, Name = @"getRandRsp", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.SCLoginGetRandRsp getRandRsp
        {
            get { return _getRandRsp; }
            set { _getRandRsp = value; }
        }
        private login.SCLoginTockenRsp _tokenRsp = null;
        [ProtoMember(2, IsRequired = false, Name = @"tokenRsp", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.SCLoginTockenRsp tokenRsp
        {
            get { return _tokenRsp; }
            set { _tokenRsp = value; }
        }
        private login.SCLoginGetUserRsp _getuserRsp = null;
        [ProtoMember(3, IsRequired = false, Name = @"getuserRsp", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.SCLoginGetUserRsp getuserRsp
        {
            get { return _getuserRsp; }
            set { _getuserRsp = value; }
        }
        private login.SCLoginGetMacValue _getMacValue = null;
        /// <summary>
        /// Tag 9 is the same number CSPackageBody uses for its getMacValue request; tags 4 to 8 are
        /// unused here, and any such field read from the wire is kept in the extension object
        /// below.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"getMacValue", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.SCLoginGetMacValue getMacValue
        {
            get { return _getMacValue; }
            set { _getMacValue = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
