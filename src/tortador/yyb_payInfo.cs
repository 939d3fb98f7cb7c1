/*
 * Groups five strings (openid, openkey, pay_token, pfkey and pf) as fields 1 to 5 of the
 * yyb_payInfo protobuf message. All start empty, and protobuf-net writes only those that are not
 * empty; the class adds no checks or parsing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"yyb_payInfo")]
  public partial class yyb_payInfo : global::ProtoBuf.IExtensible
  {
    private string _openid = "";
    /// <summary>
    /// Tags 1 to 5 follow the property order here, but the tag, not the position or name, is what
    /// the other side matches on.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }

    private string _openkey = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"openkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string openkey
    {
      get { return _openkey; }
      set { _openkey = value; }
    }

    private string _pay_token = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pay_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string pay_token
    {
      get { return _pay_token; }
      set { _pay_token = value; }
    }

    private string _pfkey = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pfkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string pfkey
    {
      get { return _pfkey; }
      set { _pfkey = value; }
    }

    private string _pf = "";
    /// <summary>
    /// A new field must take an unused tag, such as 6, since reusing 1 to 5 would make existing
    /// readers put its bytes into the wrong property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string pf
    {
      get { return _pf; }
      set { _pf = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
