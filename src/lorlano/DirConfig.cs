/*
 * Defines the protobuf-net message contracts for one request type and several reply types that
 * describe servers by id, name, address and port. The request, CSDirGetReq, carries a required app
 * string and four optional int or bool fields. In the replies, an SCDirServer nests an
 * SCDirServerLogic whose nodes list holds SCDirServerLogicNode entries, each with an lid, ip and
 * port. SCLoginServer is a bare ip and port pair. Every class is a plain property bag:
 * protobuf-net maps each property to the wire by its ProtoMember tag, and each keeps an extension
 * object so that fields not declared here survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;

namespace lorlano
{
    /// <summary>
    /// One address entry: lid plus the ip and port it points at. All three tags are required, so
    /// protobuf-net writes lid and port even when they are 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCDirServerLogicNode")]
    public class SCDirServerLogicNode : global::ProtoBuf.IExtensible
    {
        private int _lid;
        private string _ip;
        private int _port;
        /// <summary>
        /// Holds any wire fields whose tags are not declared on this class. It is created lazily
        /// through GetExtensionObject, so it stays null until protobuf-net meets such a field or
        /// asks for it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        public SCDirServerLogicNode(){}

        /// <summary>
        /// TwosComplement writes the int as a plain varint, so a negative lid takes ten bytes on
        /// the wire while small positive values take one or two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="lid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lid
        {
            get { return _lid; }
            set { _lid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }

        /// <summary>
        /// Explicit IExtensible member that protobuf-net calls to park unknown fields. With
        /// createIfMissing false it hands back the current object, which is null if nothing was
        /// stored.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps the repeated nodes field. An empty list is written as no field at all, and reading
    /// appends each decoded node to the existing list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCDirServerLogic")]
    public class SCDirServerLogic : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so the get-only nodes property never returns null and
        /// protobuf-net can add to it while reading. Change its contents with Clear or Add, since
        /// the list itself cannot be reassigned.
        /// </summary>
        private readonly System.Collections.Generic.List<global::lorlano.SCDirServerLogicNode> _nodes = new System.Collections.Generic.List<global::lorlano.SCDirServerLogicNode>();
        private global::ProtoBuf.IExtension extensionObject;

        public SCDirServerLogic(){}

        [global::ProtoBuf.ProtoMember(1, Name="nodes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::lorlano.SCDirServerLogicNode> nodes
        {
            get { return _nodes; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Only app is required. sid, hasRole, start and num are optional with default 0 or false, so
    /// protobuf-net skips them when they hold that default, and a reader gets the same value
    /// whether the sender left a field unset or set it to 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSDirGetReq")]
    public class CSDirGetReq : global::ProtoBuf.IExtensible
    {
        private string _app;
        private int _sid = default(int);
        private bool _hasRole = default(bool);
        private int _start = default(int);
        private int _num = default(int);
        private global::ProtoBuf.IExtension extensionObject;

        public CSDirGetReq(){}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="app", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string app
        {
            get { return _app; }
            set { _app = value; }
        }
        /// <summary>
        /// The DefaultValue here matches the field initialiser. protobuf-net compares against it to
        /// decide whether to write sid, so an sid of 0 is not sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="hasRole", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool hasRole
        {
            get { return _hasRole; }
            set { _hasRole = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="start", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int start
        {
            get { return _start; }
            set { _start = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A required ip and port pair. Unlike SCDirServer it carries no id, name or nested node list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCLoginServer")]
    public class SCLoginServer : global::ProtoBuf.IExtensible
    {
        private string _ip;
        private int _port;
        private global::ProtoBuf.IExtension extensionObject;

        public SCLoginServer(){}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Describes one server with required sid, name, ip, port and logic, plus optional status,
    /// hasRole and stat. Because logic is a nested SCDirServerLogic, one entry carries both its own
    /// address and the addresses of its nodes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCDirServer")]
    public class SCDirServer : global::ProtoBuf.IExtensible
    {
        private int _sid;
        private string _name;
        private string _ip;
        private int _port;
        /// <summary>
        /// Left at default(DIR_SERVER_STATUS) until it is set. The DefaultValue on the status
        /// property only controls which value protobuf-net omits when writing.
        /// </summary>
        private DIR_SERVER_STATUS _status;
        private SCDirServerLogic _logic;
        private bool _hasRole = default(bool);
        private DirserverStatus _stat = default(DirserverStatus);
        private global::ProtoBuf.IExtension extensionObject;

        public SCDirServer(){}

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }
        /// <summary>
        /// Written only when status differs from DIR_SERVER_STATUS.normal. A reader that receives
        /// no status field keeps whatever value the new instance already held.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(DIR_SERVER_STATUS.normal)]
        public DIR_SERVER_STATUS status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Required nested message, but _logic starts null and nothing in this class creates it.
        /// Code that builds a reply assigns it before writing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="logic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SCDirServerLogic logic
        {
            get { return _logic; }
            set { _logic = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="hasRole", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
        public bool hasRole
        {
            get { return _hasRole; }
            set { _hasRole = value; }
        }
        /// <summary>
        /// Optional nested member whose declared default is null, so protobuf-net writes it only
        /// when it has been assigned a value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="stat", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public DirserverStatus stat
        {
            get { return _stat; }
            set { _stat = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
