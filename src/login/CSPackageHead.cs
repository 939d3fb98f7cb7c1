/*
 * Header of a CSPackage: cmd, a CS_CMD enum, and seq, an int. Both are required, so both are
 * written on each message even when zero.
 */
using System;
using ProtoBuf;

namespace login
{
    [Serializable, ProtoContract(Name = @"CSPackageHead")]
    public partial class CSPackageHead : IExtensible
    {
        private login.CS_CMD _cmd;
        /// <summary>
        /// TwosComplement sends cmd as its underlying integer in a varint, so the enum's numeric
        /// values, not its member names, are the wire contract.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"cmd", DataFormat = DataFormat.TwosComplement)]
        public login.CS_CMD cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        private int _seq;
        [ProtoMember(2, IsRequired = true, Name = @"seq", DataFormat = DataFormat.TwosComplement)]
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
