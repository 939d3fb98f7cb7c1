/*
 * Declares ResLevelRewardID, a protobuf-net contract holding type and level. It has value equality
 * over both, so two separately built instances with the same pair compare equal and hash alike.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
using zenrelin;

namespace zenrelin {

  [global::System.Serializable, pb::ProtoContract(Name=@"ResLevelRewardID")]
  public class ResLevelRewardID : pb::IExtensible {
    //ORG : public int type {get;set;}
	pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	private pb::IExtension extensionObject;
	
	private EvalueInit _type = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int type
	{
		get { return _type.m_value; }
		set { _type.m_value = value; }
	}
	
	//ORG : public int level {get;set;}
	private EvalueInit _level = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int level
	{
		get { return _level.m_value; }
		set { _level.m_value = value; }
	}
	

	/// <summary>
	/// Leaves type and level at 0, their EvalueInit starting values.
	/// </summary>
	public ResLevelRewardID():base()
	{

	}
	
	public ResLevelRewardID(int type_, int lv_):base()
	{
		type = type_;
		level = lv_;
	}

	/// <summary>
	/// Example: type 2, level 15 gives 2015. Hashes stay distinct only while level lies in 0..999:
	/// type 1, level 1000 and type 2, level 0 both give 2000. Equal hashes only cost an extra
	/// Equals call.
	/// </summary>
	public override int GetHashCode()
	{
		return (type * 1000) + level;
	}
	
	/// <summary>
	/// Expects a non-null argument; the object overload below filters out null and other types
	/// first.
	/// </summary>
	public bool Equals(ResLevelRewardID obj)
	{
		return (obj.type == type && obj.level == level);
	}
	
	public override bool Equals(object obj)
	{
		if(obj == null)
			return false;
		
		ResLevelRewardID temp = obj as ResLevelRewardID;
		
		if(temp == null)
			return false;
		
		return Equals(temp);
	}
  }
  
}

#endregion
