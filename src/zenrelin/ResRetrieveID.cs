/*
 * Declares ResRetrieveID, a protobuf-net contract of type and level with value equality, so two
 * instances holding the same pair compare equal and give the same hash.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
using zenrelin;

namespace zenrelin {

  [global::System.Serializable, pb::ProtoContract(Name=@"ResRetrieveID")]
  public class ResRetrieveID : pb::IExtensible {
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
	public ResRetrieveID():base()
	{

	}
	
	public ResRetrieveID(int type_, int lv_):base()
	{
		type = type_;
		level = lv_;
	}

	/// <summary>
	/// Example: type 3, level 40 gives 3040. Hashes are unique only while level stays within
	/// 0..999; equal hashes just cost an extra Equals call.
	/// </summary>
	public override int GetHashCode()
	{
		return (type * 1000) + level;
	}
	
	/// <summary>
	/// Needs a non-null argument; the object overload screens out null and other types before
	/// calling it.
	/// </summary>
	public bool Equals(ResRetrieveID obj)
	{
		return (obj.type == type && obj.level == level);
	}
	
	public override bool Equals(object obj)
	{
		if(obj == null)
			return false;
		
		ResRetrieveID temp = obj as ResRetrieveID;
		
		if(temp == null)
			return false;
		
		return Equals(temp);
	}
  }
  
}

#endregion
