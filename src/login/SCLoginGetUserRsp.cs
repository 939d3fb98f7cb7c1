/*
 * A reply carrying a username and a pwd string as required fields 1 and 2; SCPackageBody holds it
 * as getuserRsp at tag 3.
 */
using System;
using ProtoBuf;

namespace login
{
    [Serializable, ProtoContract(Name = @"SCLoginGetUserRsp")]
    public partial class SCLoginGetUserRsp : IExtensible
    {
        private string _username;
        [ProtoMember(1, IsRequired = true, Name = @"username", DataFormat = DataFormat.Default)]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        private string _pwd;
        /// <summary>
        /// Both strings are written as UTF-8 length-prefixed fields, so an empty string costs two
        /// bytes: its tag and a zero length.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"pwd", DataFormat = DataFormat.Default)]
        public string pwd
        {
            get { return _pwd; }
            set { _pwd = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
