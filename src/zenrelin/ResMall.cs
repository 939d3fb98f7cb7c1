/*
 * Declares the protobuf-net contract ResMall, a flat record of eleven int fields tagged 1 to 11:
 * ID, type, item_id, discount, is_hot, priority, limit_num, role_level, vip_level, open_day and
 * keep_days. Each property reads and writes m_value of its own EvalueInit holder, which starts at
 * 0, so a fresh instance reports 0 for every field. The class only stores and serializes these
 * values and checks no ranges.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
using zenrelin;

namespace zenrelin {

  [global::System.Serializable, pb::ProtoContract(Name=@"ResMall")]
  public class ResMall : pb::IExtensible {
    //ORG : public int ID {get;set;}
	pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	/// <summary>
	/// Keeps fields that are present in the data but not declared here, so they can be written back
	/// out. It is created on demand through GetExtensionObject.
	/// </summary>
	private pb::IExtension extensionObject;
	
	private EvalueInit _ID = new EvalueInit(0);
	/// <summary>
	/// IsRequired makes protobuf-net write every tag in this class even when its value is 0.
	/// TwosComplement encodes ints as plain varints, so a negative value takes ten bytes.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int ID
	{
		get { return _ID.m_value; }
		set { _ID.m_value = value; }
	}
	
	//ORG : public int type {get;set;}
	private EvalueInit _type = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int type
	{
		get { return _type.m_value; }
		set { _type.m_value = value; }
	}
	
	//ORG : public int item_id {get;set;}
	private EvalueInit _item_id = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int item_id
	{
		get { return _item_id.m_value; }
		set { _item_id.m_value = value; }
	}
	
	//ORG : public int discount {get;set;}
	private EvalueInit _discount = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int discount
	{
		get { return _discount.m_value; }
		set { _discount.m_value = value; }
	}
	
	//ORG : public int is_hot {get;set;}
	private EvalueInit _is_hot = new EvalueInit(0);
	/// <summary>
	/// is_hot is an int rather than a bool, so any int value is stored and written as is.
	/// </summary>
	[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"is_hot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int is_hot
	{
		get { return _is_hot.m_value; }
		set { _is_hot.m_value = value; }
	}
	
	//ORG : public int priority {get;set;}
	private EvalueInit _priority = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int priority
	{
		get { return _priority.m_value; }
		set { _priority.m_value = value; }
	}
	
	//ORG : public int limit_num {get;set;}
	private EvalueInit _limit_num = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"limit_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int limit_num
	{
		get { return _limit_num.m_value; }
		set { _limit_num.m_value = value; }
	}
	
	//ORG : public int role_level {get;set;}
	private EvalueInit _role_level = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"role_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int role_level
	{
		get { return _role_level.m_value; }
		set { _role_level.m_value = value; }
	}
	
	//ORG : public int vip_level {get;set;}
	private EvalueInit _vip_level = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int vip_level
	{
		get { return _vip_level.m_value; }
		set { _vip_level.m_value = value; }
	}
	
	//ORG : public int open_day {get;set;}
	private EvalueInit _open_day = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"open_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int open_day
	{
		get { return _open_day.m_value; }
		set { _open_day.m_value = value; }
	}
	
	//ORG : public int keep_days {get;set;}
	private EvalueInit _keep_days = new EvalueInit(0);
	/// <summary>
	/// Tag 11 is the last field. A new field needs an unused tag number, because existing data maps
	/// values by tag, not by name.
	/// </summary>
	[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"keep_days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int keep_days
	{
		get { return _keep_days.m_value; }
		set { _keep_days.m_value = value; }
	}
	
  }
  
}

#endregion
