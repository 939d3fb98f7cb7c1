/*
 * Wraps a list of ResHuanJingAward rows as a protobuf-net message at tag 1. The list has no
 * setter, so decoding appends into this instance's own list, and unmatched fields go to
 * extensionObject.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResHuanJingAwardList")]
  public partial class ResHuanJingAwardList : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private readonly List<ResHuanJingAward> _list = new List<ResHuanJingAward>();
		public ResHuanJingAwardList()
				{
					
				}
		
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ResHuanJingAward> list
    {
      get { return _list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
