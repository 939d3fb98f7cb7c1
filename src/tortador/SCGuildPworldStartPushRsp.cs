/*
 * Carries an optional mapID under tag 1 and an optional ChallengerInfo under tag 2 for
 * protobuf-net to read and write. Any field whose tag matches neither is kept in extensionObject.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildPworldStartPushRsp")]
  public partial class SCGuildPworldStartPushRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Because DefaultValue matches the initial 0, protobuf-net omits mapID when it is 0, so a
    /// reader cannot tell 0 from absent; mapID = 5 is written as key byte 0x08 followed by 0x05.
    /// </summary>
    private int _mapID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }

    /// <summary>
    /// Stays null when tag 2 is absent from the input, so check for null before reading it.
    /// </summary>
    private ChallengerInfo _info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChallengerInfo info
    {
      get { return _info; }
      set { _info = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
