/*
 * Wraps any number of ResRetrieve records as repeated field 1 of the ResRetrieveList contract, so
 * the table can be read or written as one message.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
using zenrelin;

namespace zenrelin {

  [global::System.Serializable, pb::ProtoContract(Name=@"ResRetrieveList")]
  public class ResRetrieveList : pb::IExtensible {
    //ORG : public System.Collections.Generic.List<ResRetrieve> list {get;set;}
	pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	private pb::IExtension extensionObject;
	
	/// <summary>
	/// A fixed list instance: deserialization appends to it, and entries with equal IDs are not
	/// merged.
	/// </summary>
	private readonly scg::List<ResRetrieve> _list = new scg::List<global::zenrelin.ResRetrieve>();
	[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public scg::List<ResRetrieve> list
	{
		get { return _list; }
	}
	
  }
  
}

#endregion
