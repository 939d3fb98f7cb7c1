/*
 * Wraps any number of ResEquipLevelup records as repeated field 1 of the ResEquipLevelupList
 * contract, so a whole table can be read or written as one protobuf message.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
using zenrelin;

namespace zenrelin {

  [global::System.Serializable, pb::ProtoContract(Name=@"ResEquipLevelupList")]
  public class ResEquipLevelupList : pb::IExtensible {
    //ORG : public System.Collections.Generic.List<ResEquipLevelup> list {get;set;}
	pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	private pb::IExtension extensionObject;
	
	/// <summary>
	/// Readonly and without a setter, so callers and deserialization both add to this one list
	/// instance.
	/// </summary>
	private readonly scg::List<ResEquipLevelup> _list = new scg::List<global::zenrelin.ResEquipLevelup>();
	[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public scg::List<ResEquipLevelup> list
	{
		get { return _list; }
	}
	
  }
  
}

#endregion
