/*
 * Wraps any number of ResMall records as repeated field 1 of the ResMallList contract, so the
 * whole table can be read or written as one message.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
using zenrelin;

namespace zenrelin {

  [global::System.Serializable, pb::ProtoContract(Name=@"ResMallList")]
  public class ResMallList : pb::IExtensible {
    //ORG : public System.Collections.Generic.List<ResMall> list {get;set;}
	pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	private pb::IExtension extensionObject;
	
	/// <summary>
	/// Readonly with no setter, so records read from a stream are appended to this single list.
	/// </summary>
	private readonly scg::List<ResMall> _list = new scg::List<global::zenrelin.ResMall>();
	[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public scg::List<ResMall> list
	{
		get { return _list; }
	}
	
  }
  
}

#endregion
