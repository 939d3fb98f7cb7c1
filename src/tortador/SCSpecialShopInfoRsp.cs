/*
 * Holds one optional shopinfo message at tag 1, the same shape as SCShopPayUpdateRsp.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSpecialShopInfoRsp")]
  public partial class SCSpecialShopInfoRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Defaults to null and is skipped on write while null, so consumers must null-check after
    /// decoding a message that lacked tag 1.
    /// </summary>
    private shopinfo _shop = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public shopinfo shop
    {
      get { return _shop; }
      set { _shop = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
