/*
 * Declares two protobuf-net contracts. ResGuildDonate holds an ID, a single ItemNum cost, a list
 * of ItemNum items, gonghuiExp and needVIP. ResGuildDonateList carries any number of those records
 * as repeated field 1. Int values pass through EvalueInit holders via m_value, while cost and item
 * hold ItemNum objects directly.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
using zenrelin;

namespace zenrelin {

  [global::System.Serializable, pb::ProtoContract(Name=@"ResGuildDonate")]
  public class ResGuildDonate : pb::IExtensible {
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
	
	//ORG : public ItemNum cost {get;set;}
	private ItemNum _cost = null;
	/// <summary>
	/// cost starts null and stays null until a caller assigns it or deserialization reads tag 2, so
	/// code that reads cost has to handle null.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public ItemNum cost
	{
		get { return _cost; }
		set { _cost = value; }
	}
	
	//ORG : public System.Collections.Generic.List<ItemNum> item {get;set;}
	private readonly scg::List<ItemNum> _item = new scg::List<global::zenrelin.ItemNum>();
	/// <summary>
	/// item shares the ItemNum type with cost but has a different shape: tag 3 is repeated, so it
	/// may hold zero or many entries, and its readonly backing list is filled in place.
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public scg::List<global::zenrelin.ItemNum> item
	{
		get { return _item; }
	}
	
	//ORG : public int gonghuiExp {get;set;}
	private EvalueInit _gonghuiExp = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gonghuiExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int gonghuiExp
	{
		get { return _gonghuiExp.m_value; }
		set { _gonghuiExp.m_value = value; }
	}
	
	//ORG : public int needVIP {get;set;}
	private EvalueInit _needVIP = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"needVIP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int needVIP
	{
		get { return _needVIP.m_value; }
		set { _needVIP.m_value = value; }
	}
	
  }
  
  [global::System.Serializable, pb::ProtoContract(Name=@"ResGuildDonateList")]
  public class ResGuildDonateList : pb::IExtensible {
    //ORG : public System.Collections.Generic.List<ResGuildDonate> list {get;set;}
	pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	private pb::IExtension extensionObject;
	
	/// <summary>
	/// The list instance is fixed for the object's lifetime; reading data appends to it rather than
	/// replacing it.
	/// </summary>
	private readonly scg::List<ResGuildDonate> _list = new scg::List<global::zenrelin.ResGuildDonate>();
	[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public scg::List<ResGuildDonate> list
	{
		get { return _list; }
	}
	
  }
  
}

#endregion
