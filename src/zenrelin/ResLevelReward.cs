/*
 * Declares the protobuf-net contract ResLevelReward, which pairs a ResLevelRewardID key under tag
 * 1 with a list of Item entries under tag 2.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
using zenrelin;

namespace zenrelin {

  [global::System.Serializable, pb::ProtoContract(Name=@"ResLevelReward")]
  public class ResLevelReward : pb::IExtensible {
    //ORG : public ResLevelRewardID ID {get;set;}
	pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	private pb::IExtension extensionObject;
	
	/// <summary>
	/// Starts null and is filled by assignment or when tag 1 is read. Its type compares by type and
	/// level, so equal pairs match as keys in hash-based lookups.
	/// </summary>
	private ResLevelRewardID _ID;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public ResLevelRewardID ID
	{
		get 
		{ 
			return _ID;
		}
		set 
		{ 
			_ID = value; 
		}
	}
	
	//ORG : public System.Collections.Generic.List<Item> item {get;set;}
	private readonly scg::List<Item> _item = new scg::List<global::zenrelin.Item>();
	[global::ProtoBuf.ProtoMember(2, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public scg::List<Item> item
	{
		get { return _item; }
	}
	
  }
  
}

#endregion
