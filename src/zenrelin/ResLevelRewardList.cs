/*
 * Wraps any number of ResLevelReward records as repeated field 1 of the ResLevelRewardList
 * contract, so a full reward table can be read or written as one protobuf message.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
using zenrelin;

namespace zenrelin {

  [global::System.Serializable, pb::ProtoContract(Name=@"ResLevelRewardList")]
  public class ResLevelRewardList : pb::IExtensible {
    //ORG : public System.Collections.Generic.List<ResLevelReward> list {get;set;}
	pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	private pb::IExtension extensionObject;
	
	/// <summary>
	/// Get-only and readonly, so deserialization appends to this same instance. Entries with equal
	/// IDs are kept as separate entries.
	/// </summary>
	private readonly scg::List<ResLevelReward> _list = new scg::List<global::zenrelin.ResLevelReward>();
	[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public scg::List<ResLevelReward> list
	{
		get { return _list; }
	}

  }
  
}

#endregion
