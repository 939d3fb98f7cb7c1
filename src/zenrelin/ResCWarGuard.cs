/*
 * Declares two protobuf-net contracts: ResCWarGuard, a record with an ID, name, own_win, a lock
 * list of ints, hp, hp_per and notice, and ResCWarGuardList, which carries any number of those
 * records as repeated field 1. Numbers sit in EvalueInit and EvalueLone holders, and the
 * properties read and write their m_value, so callers and the serializer see plain ints and longs.
 * Only lock adds logic: its getter returns a different list once items exist.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
using zenrelin;

namespace zenrelin {

  [global::System.Serializable, pb::ProtoContract(Name=@"ResCWarGuard")]
  public class ResCWarGuard : pb::IExtensible {
    //ORG : public int ID {get;set;}
	pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	/// <summary>
	/// Holds fields that appear in the data but are not declared here, so they survive a later
	/// write. The GetExtensionObject call above creates it on demand.
	/// </summary>
	private pb::IExtension extensionObject;
	
	private EvalueInit _ID = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int ID
	{
		get { return _ID.m_value; }
		set { _ID.m_value = value; }
	}
	
	//ORG : public string name {get;set;}
	private string _name;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public string name
	{
		get { return _name; }
		set { _name = value; }
	}
	
	//ORG : public int own_win {get;set;}
	private EvalueInit _own_win = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"own_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int own_win
	{
		get { return _own_win.m_value; }
		set { _own_win.m_value = value; }
	}
	
	//ORG : public System.Collections.Generic.List<int> lock {get;set;}
	private readonly scg::List<int> _lock = new scg::List<int>();
	private EvalueListInt _lockEvalue = new EvalueListInt();
	/// <summary>
	/// Has no setter: protobuf-net fills a get-only list by adding to whatever the getter returns.
	/// While _lock is empty the getter returns _lock itself, so data read in lands there. Once
	/// _lock has items and _lockEvalue.m_value is empty, a new EvalueListInt is built from _lock
	/// and its m_value is returned instead. The same EvalueListInt is returned until its m_value is
	/// empty again.
	/// </summary>
	[global::ProtoBuf.ProtoMember(4, Name=@"lock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public scg::List<int> @lock
	{
		get 
		{ 
			if( _lock.Count == 0 )
				return _lock;
			
			if( _lockEvalue.m_value.Count == 0 )
				_lockEvalue = new EvalueListInt(_lock);

            return _lockEvalue.m_value;
		}
	}
	
	//ORG : public long hp {get;set;}
	private EvalueLone _hp = new EvalueLone(0L);
	[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public long hp
	{
		get { return _hp.m_value; }
		set { _hp.m_value = value; }
	}
	
	//ORG : public int hp_per {get;set;}
	private EvalueInit _hp_per = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"hp_per", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int hp_per
	{
		get { return _hp_per.m_value; }
		set { _hp_per.m_value = value; }
	}
	
	//ORG : public int notice {get;set;}
	private EvalueInit _notice = new EvalueInit(0);
	[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int notice
	{
		get { return _notice.m_value; }
		set { _notice.m_value = value; }
	}
	
  }
  
  [global::System.Serializable, pb::ProtoContract(Name=@"ResCWarGuardList")]
  public class ResCWarGuardList : pb::IExtensible {
    //ORG : public System.Collections.Generic.List<ResCWarGuard> list {get;set;}
	pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	private pb::IExtension extensionObject;
	
	private readonly scg::List<ResCWarGuard> _list = new scg::List<global::zenrelin.ResCWarGuard>();
	[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public scg::List<ResCWarGuard> list
	{
		get { return _list; }
	}
	
  }
  
}

#endregion
