/*
 * Maps text rows for protobuf-net. ResUpdateTxt pairs an int ID, kept in an EvalueInit wrapper,
 * with a required text string. ResUpdateTxtList collects the rows at tag 1 by appending to its
 * getter-only list.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResUpdateTxt")]
  public partial class ResUpdateTxt : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Held directly and null until assigned or decoded, so reading text on a new instance gives
    /// null.
    /// </summary>
    private string _text;
    private global::ProtoBuf.IExtension extensionObject;
    private EvalueInit _ID = new EvalueInit(0);		//id
		public ResUpdateTxt()
				{
					
				}
		
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = (value); }
    }
		
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResUpdateTxtList")]
  public partial class ResUpdateTxtList : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Rows keep input order; finding one by ID needs a caller-built index, since none is kept
    /// here.
    /// </summary>
    private readonly List<ResUpdateTxt> _list = new List<ResUpdateTxt>();
		public ResUpdateTxtList()
				{
					
				}
		
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ResUpdateTxt> list
    {
      get { return _list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
