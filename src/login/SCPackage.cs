/*
 * The SC counterpart of CSPackage: a required SCPackageHead and an optional SCPackageBody, with
 * equality and hashing defined on the head's cmd alone. Two packages with the same cmd compare
 * equal and hash alike whatever their body, errno or seq, so a hash set holds at most one package
 * per command.
 */
using System;
using ProtoBuf;
using System.ComponentModel;


namespace login
{
  
    [Serializable, ProtoContract(Name = @"SCPackage")]
    public partial class SCPackage : IExtensible
    {
        private login.SCPackageHead _head;
        [ProtoMember(1, IsRequired = true, Name = @"head", DataFormat = DataFormat.Default)]
        public login.SCPackageHead head
        {
            get { return _head; }
            set { _head = value; }
        }
        private login.SCPackageBody _body = null;
        [ProtoMember(2, IsRequired = false, Name = @"body", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public login.SCPackageBody body
        {
            get { return _body; }
            set { _body = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Hashing and equality both read head.cmd, so head must be set first; a package whose cmd
        /// is numerically 3 hashes to 3.
        /// </summary>
        public override int GetHashCode ()
        {
            return (int)head.cmd;
        }
        public bool Equals(login.SCPackage obj)
        {
            return head.cmd == obj.head.cmd;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var t = obj as login.SCPackage;
            if (t == null)
                return false;

            return Equals(t);
        }
    }

}
