/*
 * Declares the protobuf-net contract ResEquipLevelup: an ID, getequip, a list of ComposeCost
 * entries and needLevel, under tags 1 to 4. The int values are kept in EvalueInit holders reached
 * through m_value, while cost is a plain list.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
using zenrelin;

namespace zenrelin {

  [global::System.Serializable, pb::ProtoContract(Name=@"ResEquipLevelup")]
  public class ResEquipLevelup : pb::IExtensible {
    //ORG : public int ID {get;set;}
	pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	private pb::IExtension extensionObject;
	
	private EvalueInit _ID = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int ID
	{
		get { return _ID.m_value; }
		set { _ID.m_value = value; }
	}
	
	//ORG : public int getequip {get;set;}
	private EvalueInit _getequip = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"getequip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int getequip
	{
		get { return _getequip.m_value; }
		set { _getequip.m_value = value; }
	}
	
	//ORG : public System.Collections.Generic.List<ComposeCost> cost {get;set;}
	private readonly scg::List<ComposeCost> _cost = new scg::List<global::zenrelin.ComposeCost>();
	/// <summary>
	/// cost has no setter and its backing field is readonly, so the list instance never changes.
	/// Deserialization appends ComposeCost entries to it, and an empty list writes nothing for tag
	/// 3.
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public scg::List<ComposeCost> cost
	{
		get { return _cost; }
	}
	
	//ORG : public int needLevel {get;set;}
	private EvalueInit _needLevel = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"needLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int needLevel
	{
		get { return _needLevel.m_value; }
		set { _needLevel.m_value = value; }
	}
	
  }
  
}

#endregion
