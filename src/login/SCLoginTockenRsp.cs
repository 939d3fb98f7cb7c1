/*
 * Token response from the login server, decoded by protobuf-net into ten optional fields numbered
 * 1 to 10. Strings default to empty and numbers to zero, and each member carries a DefaultValue
 * equal to that default, so a field the sender leaves out and one sent with its default read the
 * same. Field numbers, not property names, identify data on the wire, so renumbering any member
 * breaks decoding.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCLoginTockenRsp")]
  public partial class SCLoginTockenRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The setter accepts null; protobuf-net then writes no field 1, so decoding that message into
    /// a new instance yields the empty default again.
    /// </summary>
    private string _key = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }

    private string _openid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }

    private string _sdk_token = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sdk_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sdk_token
    {
      get { return _sdk_token; }
      set { _sdk_token = value; }
    }

    /// <summary>
    /// TwosComplement writes the int as a plain varint, so a negative certification or isNew costs
    /// ten bytes on the wire while small positives take one.
    /// </summary>
    private int _certification = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"certification", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int certification
    {
      get { return _certification; }
      set { _certification = value; }
    }

    private int _isNew = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isNew", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isNew
    {
      get { return _isNew; }
      set { _isNew = value; }
    }

    /// <summary>
    /// Unsigned varint: a uid of 300 encodes as bytes AC 02, two bytes after the one-byte key, and
    /// values up to 4294967295 fit in five bytes.
    /// </summary>
    private uint _uid = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint uid
    {
      get { return _uid; }
      set { _uid = value; }
    }

    private uint _ts = default(uint);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ts
    {
      get { return _ts; }
      set { _ts = value; }
    }

    private uint _ver = default(uint);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ver
    {
      get { return _ver; }
      set { _ver = value; }
    }

    private uint _tokenIdx = default(uint);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"tokenIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint tokenIdx
    {
      get { return _tokenIdx; }
      set { _tokenIdx = value; }
    }

    private string _token = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }

    /// <summary>
    /// Created only when protobuf-net reads field numbers this class does not declare; keeping them
    /// means serializing the object again writes them back.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
