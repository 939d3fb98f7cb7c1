/*
 * Declares three protobuf-net contracts that nest. RTBornPos holds an x, y, z float triple, and
 * RTDropItem holds an id and num pair. ResRTMonster combines a ResRTMonsterID key, strings,
 * numeric settings, two RTBornPos positions under tags 8 and 16, and a list of RTDropItem under
 * tag 12. Ints and floats are stored in EvalueInit and EvalueFloat holders and exposed through
 * their m_value, while strings, positions and the key are held directly and start null.
 * Serializing a ResRTMonster writes each nested position and drop entry as an embedded message.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
using zenrelin;

namespace zenrelin {

  /// <summary>
  /// Used as an embedded message by ResRTMonster. A new RTBornPos reports 0 for x, y and z.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"RTBornPos")]
  public class RTBornPos : pb::IExtensible {
    //ORG : public float x {get;set;}
	pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	private pb::IExtension extensionObject;
	
	private EvalueFloat _x = new EvalueFloat(0f);
	/// <summary>
	/// FixedSize writes each float as four bytes whatever its value, and IsRequired writes it even
	/// when it is 0.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
	public float x
	{
		get { return _x.m_value; }
		set { _x.m_value = value; }
	}
	
	//ORG : public float y {get;set;}
	private EvalueFloat _y = new EvalueFloat(0f);
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
	public float y
	{
		get { return _y.m_value; }
		set { _y.m_value = value; }
	}
	
	//ORG : public float z {get;set;}
	private EvalueFloat _z = new EvalueFloat(0f);
	[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
	public float z
	{
		get { return _z.m_value; }
		set { _z.m_value = value; }
	}
	
  }
  
  /// <summary>
  /// One entry of ResRTMonster.drop; each entry is encoded as its own embedded message inside the
  /// repeated tag 12.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"RTDropItem")]
  public class RTDropItem : pb::IExtensible {
    //ORG : public int id {get;set;}
	pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	private pb::IExtension extensionObject;
	
	private EvalueInit _id = new EvalueInit(0);
	/// <summary>
	/// id and num are separate required varints; a negative num still encodes, taking ten bytes
	/// under TwosComplement.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int id
	{
		get { return _id.m_value; }
		set { _id.m_value = value; }
	}
	
	//ORG : public int num {get;set;}
	private EvalueInit _num = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int num
	{
		get { return _num.m_value; }
		set { _num.m_value = value; }
	}
	
  }
  
  [global::System.Serializable, pb::ProtoContract(Name=@"ResRTMonster")]
  public class ResRTMonster : pb::IExtensible {
    //ORG : public ResRTMonsterID ID {get;set;}
	pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	private pb::IExtension extensionObject;
	
	/// <summary>
	/// Starts null and is set by assignment or by reading tag 1. Unlike the numeric fields it is
	/// not wrapped in a holder.
	/// </summary>
	private ResRTMonsterID _ID;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public ResRTMonsterID ID
	{
		get { return _ID; }
		set { _ID = value; }
	}
	
	//ORG : public string monsterName {get;set;}
	private string _monsterName;
	/// <summary>
	/// Strings start null, not empty, until tag 2 is read or a value is assigned.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"monsterName", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public string monsterName
	{
		get { return _monsterName; }
		set { _monsterName = value; }
	}
	
	//ORG : public string model {get;set;}
	private string _model;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public string model
	{
		get { return _model; }
		set { _model = value; }
	}
	
	//ORG : public int monsterID {get;set;}
	private EvalueInit _monsterID = new EvalueInit(0);
	/// <summary>
	/// monsterID is an int kept apart from the ID key at tag 1; no code here links the two.
	/// </summary>
	[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int monsterID
	{
		get { return _monsterID.m_value; }
		set { _monsterID.m_value = value; }
	}
	
	//ORG : public float scale {get;set;}
	private EvalueFloat _scale = new EvalueFloat(0f);
	/// <summary>
	/// scale starts at 0f, so an instance built in code without setting it carries a zero scale.
	/// </summary>
	[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"scale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
	public float scale
	{
		get { return _scale.m_value; }
		set { _scale.m_value = value; }
	}
	
	//ORG : public int batch {get;set;}
	private EvalueInit _batch = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"batch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int batch
	{
		get { return _batch.m_value; }
		set { _batch.m_value = value; }
	}
	
	//ORG : public int zoneType {get;set;}
	private EvalueInit _zoneType = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"zoneType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int zoneType
	{
		get { return _zoneType.m_value; }
		set { _zoneType.m_value = value; }
	}
	
	//ORG : public RTBornPos bornPos0 {get;set;}
	private RTBornPos _bornPos0;
	/// <summary>
	/// bornPos0 and bornPos1 (tag 16) both start null. Data read for each tag produces its own
	/// RTBornPos instance.
	/// </summary>
	[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"bornPos0", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public RTBornPos bornPos0
	{
		get { return _bornPos0; }
		set { _bornPos0 = value; }
	}
	
	//ORG : public float patrolRange {get;set;}
	private EvalueFloat _patrolRange = new EvalueFloat(0f);
	/// <summary>
	/// patrolRange and chaseRange are independent floats; the class does not check their order or
	/// sign.
	/// </summary>
	[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"patrolRange", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
	public float patrolRange
	{
		get { return _patrolRange.m_value; }
		set { _patrolRange.m_value = value; }
	}
	
	//ORG : public float chaseRange {get;set;}
	private EvalueFloat _chaseRange = new EvalueFloat(0f);
	[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"chaseRange", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
	public float chaseRange
	{
		get { return _chaseRange.m_value; }
		set { _chaseRange.m_value = value; }
	}
	
	//ORG : public int level {get;set;}
	private EvalueInit _level = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int level
	{
		get { return _level.m_value; }
		set { _level.m_value = value; }
	}
	
	//ORG : public System.Collections.Generic.List<RTDropItem> drop {get;set;}
	private readonly scg::List<RTDropItem> _drop = new scg::List<global::zenrelin.RTDropItem>();
	/// <summary>
	/// drop has no setter and a readonly backing list, so entries read for tag 12 are appended in
	/// stream order to the same instance.
	/// </summary>
	[global::ProtoBuf.ProtoMember(12, Name=@"drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public scg::List<RTDropItem> drop
	{
		get { return _drop; }
	}
	
	//ORG : public int collectTime {get;set;}
	private EvalueInit _collectTime = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"collectTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int collectTime
	{
		get { return _collectTime.m_value; }
		set { _collectTime.m_value = value; }
	}
	
	//ORG : public string actText {get;set;}
	private string _actText;
	[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"actText", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public string actText
	{
		get { return _actText; }
		set { _actText = value; }
	}
	
	//ORG : public int taskID {get;set;}
	private EvalueInit _taskID = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"taskID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int taskID
	{
		get { return _taskID.m_value; }
		set { _taskID.m_value = value; }
	}
	
	//ORG : public RTBornPos bornPos1 {get;set;}
	private RTBornPos _bornPos1;
	/// <summary>
	/// Tag numbers do not follow declaration order: bornPos1 uses 16, well after bornPos0's 8. The
	/// wire form depends only on the tag.
	/// </summary>
	[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"bornPos1", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public RTBornPos bornPos1
	{
		get { return _bornPos1; }
		set { _bornPos1 = value; }
	}
	
	//ORG : public int ratedropID {get;set;}
	private EvalueInit _ratedropID = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"ratedropID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int ratedropID
	{
		get { return _ratedropID.m_value; }
		set { _ratedropID.m_value = value; }
	}

	//ORG : public int targetResetTime {get;set;}
	private EvalueInit _targetResetTime = new EvalueInit(0);
	/// <summary>
	/// Tag 18 is the highest used and tags 1 to 18 are all taken, so a new field needs 19 or above.
	/// </summary>
	[global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"targetResetTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int targetResetTime
	{
		get { return _targetResetTime.m_value; }
		set { _targetResetTime.m_value = value; }
	}
  }
  
}

#endregion
