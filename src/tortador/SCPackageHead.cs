/*
 * Defines the protobuf-net head of a server message: a CS_CMD cmd under tag 1, an int seq under
 * tag 2 and a CS_ERRNO errno under tag 3, all optional varints.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// Head of a server message. errno is a CS_ERRNO (COMMON_SUCCESS when the request succeeded); CNetSys
  /// sets COMMON_CLIENT_TIMEOUT itself on a package it makes for a request that got no reply.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPackageHead")]
  public partial class SCPackageHead : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The enum is written as its integer value in a varint; default(CS_CMD), which is 0, is not
    /// written and is what a reader gets when tag 1 is absent.
    /// </summary>
    private tortador.CS_CMD _cmd = default(tortador.CS_CMD);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(tortador.CS_CMD))]
    public tortador.CS_CMD cmd
    {
      get { return _cmd; }
      set { _cmd = value; }
    }

    /// <summary>
    /// Like the other defaults, a seq of 0 is omitted from the wire, so a head carrying 0 cannot be
    /// told apart from one with no seq.
    /// </summary>
    private int _seq = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seq
    {
      get { return _seq; }
      set { _seq = value; }
    }

    private tortador.CS_ERRNO _errno = default(tortador.CS_ERRNO);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"errno", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(tortador.CS_ERRNO))]
    public tortador.CS_ERRNO errno
    {
      get { return _errno; }
      set { _errno = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
