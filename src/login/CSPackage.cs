/*
 * Outer message of the CS packet family: a required CSPackageHead with command and sequence
 * number, and an optional CSPackageBody whose set fields hold the request payloads.
 */
using System;
using ProtoBuf;
using System.ComponentModel;


namespace login
{
   
    [Serializable, ProtoContract(Name = @"CSPackage")]
    public partial class CSPackage : IExtensible
    {
        private login.CSPackageHead _head;
        [ProtoMember(1, IsRequired = true, Name = @"head", DataFormat = DataFormat.Default)]
        public login.CSPackageHead head
        {
            get { return _head; }
            set { _head = value; }
        }
        private login.CSPackageBody _body = null;
        /// <summary>
        /// With IsRequired false and default null, a null body is left off the wire and reads back
        /// as null, so a head-only packet is valid.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"body", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.CSPackageBody body
        {
            get { return _body; }
            set { _body = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
