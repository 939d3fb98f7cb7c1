/*
 * Defines the protobuf-net message contracts for a request and reply exchange. Client packets
 * (CSPackage) carry a head with a command and sequence number, plus an optional body with a get
 * request. Server packets (SCPackage) carry a head with command, error number and optional
 * sequence, plus a body with a directory-reply slot and a player-role slot. The classes hold no
 * logic: protobuf-net reads the ProtoMember tag numbers, not the C# names, to encode and decode
 * them, so the tags define the wire format shared with the peer. Each class implements
 * IExtensible, so fields with tags it does not declare are kept and written back out on re-encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace lorlano
{
  /// <summary>
  /// Directory reply, carried in SCPackageBody.get. Its two lists are getter-only, so code fills
  /// them through Add rather than assigning a new list.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SCDirGetRsp")]
  public class SCDirGetRsp : IExtensible
  {
    /// <summary>
    /// The list is created once and never replaced. protobuf-net appends decoded elements into it,
    /// so decoding into an instance that already holds servers adds to them instead of replacing
    /// them.
    /// </summary>
    private readonly List<SCDirServer> _servers = new List<SCDirServer>();
    /// <summary>
    /// DataFormat.Default on a message list writes each SCDirServer as its own length-delimited
    /// field under tag 1. An empty list writes nothing, and a message without tag 1 leaves the list
    /// empty.
    /// </summary>
    [ProtoMember(1, Name=@"servers", DataFormat = DataFormat.Default)]
    public List<SCDirServer> servers
    {
      get { return _servers; }
    }

    private int _now;
    /// <summary>
    /// Required, so now is written on every encode, even when it is 0. TwosComplement is a plain
    /// varint: small non-negative values take one or a few bytes, but any negative value is
    /// sign-extended to ten bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"now", DataFormat = DataFormat.TwosComplement)]
    public int now
    {
      get { return _now; }
      set { _now = value; }
    }
    /// <summary>
    /// Same append-on-decode rule as servers; each SCLoginServer is a separate tag-3 entry.
    /// </summary>
    private readonly List<SCLoginServer> _logins = new List<SCLoginServer>();
    [ProtoMember(3, Name=@"logins", DataFormat = DataFormat.Default)]
    public List<SCLoginServer> logins
    {
      get { return _logins; }
    }

    private int _last;
    /// <summary>
    /// Optional with default 0. protobuf-net leaves last off the wire while it is 0, and a message
    /// without tag 4 decodes to 0, so a sent 0 and an absent field look the same to the reader.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int last
    {
      get { return _last; }
      set { _last = value; }
    }

    private int _total;
    /// <summary>
    /// Same optional rule as last: a total of 0 is not sent and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int total
    {
      get { return _total; }
      set { _total = value; }
    }

    /// <summary>
    /// Holds data under tags this class does not declare. Extensible.GetExtensionObject creates it
    /// only when createIfMissing is true, so a message with only known tags never allocates it.
    /// </summary>
    private IExtension extensionObject;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pair of enum-typed values, both required, so each is encoded as a varint on every write.
  /// </summary>
  [Serializable, ProtoContract(Name=@"DirserverStatus")]
  public class DirserverStatus : IExtensible
  {
    private DirServerLoad _load;
    [ProtoMember(1, IsRequired = true, Name=@"load", DataFormat = DataFormat.TwosComplement)]
    public DirServerLoad load
    {
      get { return _load; }
      set { _load = value; }
    }
    private DirServerDesc _status;
    [ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    public DirServerDesc status
    {
      get { return _status; }
      set { _status = value; }
    }
    private IExtension extensionObject;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One role entry with a single required sid; SCPlayerGetRsp.roles holds a list of these.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SCPlayerRole")]
  public class SCPlayerRole : IExtensible
  {
    private int _sid;
    [ProtoMember(1, IsRequired = true, Name=@"sid", DataFormat = DataFormat.TwosComplement)]
    public int sid
    {
      get { return _sid; }
      set { _sid = value; }
    }
    private IExtension extensionObject;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"SCPlayerGetRsp")]
  public class SCPlayerGetRsp : IExtensible
  {
    /// <summary>
    /// Getter-only list: decoded roles are appended, one length-delimited SCPlayerRole per tag-1
    /// entry.
    /// </summary>
    private readonly List<SCPlayerRole> _roles = new List<SCPlayerRole>();
    [ProtoMember(1, Name=@"roles", DataFormat = DataFormat.Default)]
    public List<SCPlayerRole> roles
    {
      get { return _roles; }
    }

    private IExtension extensionObject;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Body of a client packet. Its one slot, get, defaults to null and is written only when set, so
  /// a body with no request encodes as an empty message.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CSPackageBody")]
  public class CSPackageBody : IExtensible
  {
    private CSDirGetReq _get;
    [ProtoMember(1, IsRequired = false, Name=@"get", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CSDirGetReq get
    {
      get { return _get; }
      set { _get = value; }
    }
    private IExtension extensionObject;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"SCPackageBody")]
  public class SCPackageBody : IExtensible
  {
    /// <summary>
    /// get (tag 1) and playerGet (tag 2) are each written only when non-null. On decode, a slot
    /// whose tag is absent stays null, so a reader must null-check each slot before use.
    /// </summary>
    private SCDirGetRsp _get;
    [ProtoMember(1, IsRequired = false, Name=@"get", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SCDirGetRsp get
    {
      get { return _get; }
      set { _get = value; }
    }
    private SCPlayerGetRsp _playerGet;
    [ProtoMember(2, IsRequired = false, Name=@"playerGet", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SCPlayerGetRsp playerGet
    {
      get { return _playerGet; }
      set { _playerGet = value; }
    }
    private IExtension extensionObject;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"CSPackageHead")]
  public class CSPackageHead : IExtensible
  {
    /// <summary>
    /// cmd and seq are both required, so every client head carries them, even when they hold 0.
    /// </summary>
    private CS_CMD _cmd;
    [ProtoMember(1, IsRequired = true, Name=@"cmd", DataFormat = DataFormat.TwosComplement)]
    public CS_CMD cmd
    {
      get { return _cmd; }
      set { _cmd = value; }
    }
    private int _seq;
    [ProtoMember(2, IsRequired = true, Name=@"seq", DataFormat = DataFormat.TwosComplement)]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }
    private IExtension extensionObject;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply head. It adds a required errno at tag 2 and moves seq to an optional tag 3, so its
  /// layout differs from CSPackageHead after tag 1.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SCPackageHead")]
  public class SCPackageHead : IExtensible
  {
    private CS_CMD _cmd;
    [ProtoMember(1, IsRequired = true, Name=@"cmd", DataFormat = DataFormat.TwosComplement)]
    public CS_CMD cmd
    {
      get { return _cmd; }
      set { _cmd = value; }
    }
    private int _errno;
    /// <summary>
    /// Required, so errno is written on every reply, including a value of 0.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"errno", DataFormat = DataFormat.TwosComplement)]
    public int errno
    {
      get { return _errno; }
      set { _errno = value; }
    }
    private int _seq;
    /// <summary>
    /// Optional with default 0: a reply whose seq is 0 omits tag 3, and the reader gets 0 back.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }
    private IExtension extensionObject;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"CSPackage")]
  public class CSPackage : IExtensible
  {
    /// <summary>
    /// head is required tag 1; body is optional tag 2 with a null default, so a packet may consist
    /// of a head alone.
    /// </summary>
    private CSPackageHead _head;
    [ProtoMember(1, IsRequired = true, Name=@"head", DataFormat = DataFormat.Default)]
    public CSPackageHead head
    {
      get { return _head; }
      set { _head = value; }
    }
    private CSPackageBody _body;
    [ProtoMember(2, IsRequired = false, Name=@"body", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CSPackageBody body
    {
      get { return _body; }
      set { _body = value; }
    }
    private IExtension extensionObject;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"SCPackage")]
  public class SCPackage : IExtensible
  {
    /// <summary>
    /// Same head-required, body-optional layout as CSPackage, using the reply head and body types.
    /// </summary>
    private SCPackageHead _head;
    [ProtoMember(1, IsRequired = true, Name=@"head", DataFormat = DataFormat.Default)]
    public SCPackageHead head
    {
      get { return _head; }
      set { _head = value; }
    }
    private SCPackageBody _body;
    [ProtoMember(2, IsRequired = false, Name=@"body", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SCPackageBody body
    {
      get { return _body; }
      set { _body = value; }
    }
    private IExtension extensionObject;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
