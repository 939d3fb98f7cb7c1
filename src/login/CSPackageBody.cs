/*
 * Collects the request payloads a CSPackage body can carry, one optional message field per tag
 * from 1 to 11. Each field starts null and is left off the wire while null, so a body costs only
 * the bytes of the payloads that are set. Nothing here limits a body to one payload: the
 * serializer writes every non-null field. Tags are the wire contract, so renaming a property is
 * harmless but changing a tag number breaks messages already exchanged.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace login
{
    [Serializable, ProtoContract(Name = @"CSPackageBody")]
    public partial class CSPackageBody : IExtensible
    {
        /// <summary>
        /// DefaultValue(null) with IsRequired false tells protobuf-net to skip this field whenever
        /// it is null; the same pair is on every field below.
        /// </summary>
        private login.CSLoginVerifyReq _verifyReq = null;
        [ProtoMember(1, IsRequired = false, Name = @"verifyReq", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.CSLoginVerifyReq verifyReq
        {
            get { return _verifyReq; }
            set { _verifyReq = value; }
        }
        private login.CSLoginGuestReq _guestReq = null;
        [ProtoMember(2, IsRequired = false, Name = @"guestReq", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.CSLoginGuestReq guestReq
        {
            get { return _guestReq; }
            set { _guestReq = value; }
        }
        private login.CSLoginRegistReq _registReq = null;
        [ProtoMember(3, IsRequired = false, Name = @"registReq", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.CSLoginRegistReq registReq
        {
            get { return _registReq; }
            set { _registReq = value; }
        }
        private login.CSLoginChgPWDReq _chgPWDReq = null;
        [ProtoMember(4, IsRequired = false, Name = @"chgPWDReq", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.CSLoginChgPWDReq chgPWDReq
        {
            get { return _chgPWDReq; }
            set { _chgPWDReq = value; }
        }
        [ProtoMember(5, IsRequired = false, Name = @"ploginReq", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.CSPlatformLoginReq ploginReq
        {
            get { return _ploginReq; }
            set { _ploginReq = value; }
        }
        /// <summary>
        /// This field backs ploginReq above; from here on each backing field follows its property,
        /// so the attributes on the next line belong to the following property, not to this field.
        /// </summary>
        private login.CSPlatformLoginReq _ploginReq = null;
        [ProtoMember(6, IsRequired = false, Name = @"getuserReq", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.CSLoginGetUser getuserReq
        {
            get { return _getuserReq; }
            set { _getuserReq = value; }
        }
        private login.CSLoginGetUser _getuserReq = null;
        [ProtoMember(7, IsRequired = false, Name = @"setuserReq", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.CSLoginSetUser setuserReq
        {
            get { return _setuserReq; }
            set { _setuserReq = value; }
        }
        private login.CSLoginSetUser _setuserReq = null;
        /// <summary>
        /// Tag 8 carries a CSLoginSetMacValue with mac, key and value; tag 9 below carries the
        /// CSLoginGetMacValue form, which has no value.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"setMacValue", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.CSLoginSetMacValue setMacValue
        {
            get { return _setMacValue; }
            set { _setMacValue = value; }
        }
        private login.CSLoginSetMacValue _setMacValue = null;
        [ProtoMember(9, IsRequired = false, Name = @"getMacValue", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.CSLoginGetMacValue getMacValue
        {
            get { return _getMacValue; }
            set { _getMacValue = value; }
        }
        private login.CSLoginGetMacValue _getMacValue = null;
        /// <summary>
        /// CSPlatformBindReq nests two CSPlatformLoginReq messages, src and dest, so a bind request
        /// holds two full platform login payloads.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"pbindReq", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.CSPlatformBindReq pbindReq
        {
            get { return _pbindReq; }
            set { _pbindReq = value; }
        }
        private login.CSPlatformBindReq _pbindReq = null;
        [ProtoMember(11, IsRequired = false, Name = @"punbindReq", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.CSPlatformUnBindReq punbindReq
        {
            get { return _punbindReq; }
            set { _punbindReq = value; }
        }
        private login.CSPlatformUnBindReq _punbindReq = null;
        /// <summary>
        /// Keeps fields with unknown tags read from the wire, so a body with a tag above 11
        /// survives a read and rewrite; Extensible.GetExtensionObject creates it lazily when
        /// createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
