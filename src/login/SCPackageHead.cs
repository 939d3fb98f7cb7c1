/*
 * Header of an SCPackage: the CS_CMD command, a required errno int and an optional seq. Both cmd
 * and errno are written on each message, including an errno of 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace login
{
   
    [Serializable, ProtoContract(Name = @"SCPackageHead")]
    public partial class SCPackageHead : IExtensible
    {
        private login.CS_CMD _cmd;
        [ProtoMember(1, IsRequired = true, Name = @"cmd", DataFormat = DataFormat.TwosComplement)]
        public login.CS_CMD cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        private int _errno;
        [ProtoMember(2, IsRequired = true, Name = @"errno", DataFormat = DataFormat.TwosComplement)]
        public int errno
        {
            get { return _errno; }
            set { _errno = value; }
        }
        /// <summary>
        /// With IsRequired false and DefaultValue 0, a seq of 0 is not written; a reader that finds
        /// no field 3 keeps the initial 0, so 0 round-trips either way.
        /// </summary>
        private int _seq = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"seq", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int seq
        {
            get { return _seq; }
            set { _seq = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
