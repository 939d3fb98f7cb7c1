/*
 * Wraps a repeated ResEquipInfo message under tag 1 in a get-only list that protobuf-net fills in
 * place, and keeps unknown fields in a lazily created extension object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
	[Serializable, ProtoContract(Name="ResEquipInfoList")]
	public class ResEquipInfoList : IExtensible
	{
		private IExtension extensionObject;
		private readonly List<ResEquipInfo> _list = new List<ResEquipInfo>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResEquipInfo> list
		{ 
			get { return _list; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
