/*
 * Declares the protobuf-net contract ResRetrieve, which pairs a ResRetrieveID key under tag 1 with
 * an int cost under tag 2 and a list of Item entries under tag 3.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
using zenrelin;

namespace zenrelin {

  [global::System.Serializable, pb::ProtoContract(Name=@"ResRetrieve")]
  public class ResRetrieve : pb::IExtensible {
    //ORG : public ResRetrieveID ID {get;set;}
	pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	private pb::IExtension extensionObject;
	
	/// <summary>
	/// Starts null and is filled by assignment or by reading tag 1. Its type compares by type and
	/// level when it is used as a key.
	/// </summary>
	private ResRetrieveID _ID;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public ResRetrieveID ID
	{
		get { return _ID; }
		set { _ID = value; }
	}
	
	//ORG : public int cost {get;set;}
	private EvalueInit _cost = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int cost
	{
		get { return _cost.m_value; }
		set { _cost.m_value = value; }
	}
	
	//ORG : public System.Collections.Generic.List<Item> item {get;set;}
	private readonly scg::List<Item> _item = new scg::List<global::zenrelin.Item>();
	[global::ProtoBuf.ProtoMember(3, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public scg::List<global::zenrelin.Item> item
	{
		get { return _item; }
	}
	
  }
  
}

#endregion
