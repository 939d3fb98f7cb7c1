/*
 * Describes one table row as a protobuf-net message with thirteen required fields, five integers
 * and eight strings. A second message holds those rows as repeated field 1. The integer fields
 * keep their values inside EvalueInit wrappers, while the strings sit in ordinary fields that
 * start as null. Loading means deserializing the list type and reading its rows; nothing here
 * validates the rows or links them to each other.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace zenrelin {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResOpenNewFunctionAdvance")]
  public class ResOpenNewFunctionAdvance : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Each EvalueInit field is constructed with 0 when the row is created, so the wrapper exists
    /// before any setter runs; the property pair only reads and writes its m_value.
    /// </summary>
    private EvalueInit _ID = new EvalueInit(0);
    /// <summary>
    /// Tags 1 to 13 identify these fields on the wire. Renaming a property is harmless, but
    /// changing a tag number stops data written under the old number from reaching this property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _ConditionLevel = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ConditionLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ConditionLevel {
      get { return _ConditionLevel.m_value; }
      set { _ConditionLevel.m_value = value; }
    }
      /// <summary>
      /// String fields have no initializer, so they stay null until they are set or read from a
      /// stream; a row built in code should be expected to hold nulls.
      /// </summary>
      private string _Function;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Function", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Function {
      get { return _Function; }
      set { _Function = value; }
    }
    private EvalueInit _ConditionStage = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ConditionStage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ConditionStage {
      get { return _ConditionStage.m_value; }
      set { _ConditionStage.m_value = value; }
    }
      private string _SmallIcon;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"SmallIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SmallIcon {
      get { return _SmallIcon; }
      set { _SmallIcon = value; }
    }
      private string _text;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text {
      get { return _text; }
      set { _text = value; }
    }
    private EvalueInit _openadvance = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"openadvance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openadvance {
      get { return _openadvance.m_value; }
      set { _openadvance.m_value = value; }
    }
      private string _destination;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"destination", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string destination {
      get { return _destination; }
      set { _destination = value; }
    }
    private string _window;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"window", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string window {
      get { return _window; }
      set { _window = value; }
    }
      private string _luawindow;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"luawindow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string luawindow {
      get { return _luawindow; }
      set { _luawindow = value; }
    }
    private EvalueInit _nofunction = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"nofunction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nofunction {
      get { return _nofunction.m_value; }
      set { _nofunction.m_value = value; }
    }
      private string _opentext1;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"opentext1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string opentext1 {
      get { return _opentext1; }
      set { _opentext1 = value; }
    }
      private string _opentext2;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"opentext2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string opentext2 {
      get { return _opentext2; }
      set { _opentext2 = value; }
    }
      /// <summary>
      /// Holds fields with unknown tags that were read from a stream. GetExtensionObject below
      /// creates it lazily, and only when createIfMissing is true, so it stays null for data that
      /// matches this contract exactly.
      /// </summary>
      private ProtoBuf.IExtension extensionObject;
		  ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { 
				return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
		}
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResOpenNewFunctionAdvanceList")]
  public class ResOpenNewFunctionAdvanceList : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The list is readonly and exposed through a getter only, so protobuf-net fills it by adding
    /// to the existing instance; deserializing into an object that already has rows appends to them
    /// instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResOpenNewFunctionAdvance> _list = new System.Collections.Generic.List<ResOpenNewFunctionAdvance>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResOpenNewFunctionAdvance> list {
      get { return _list; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { 
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
		}
  }
  
  #endregion
}

#endregion
#pragma warning restore 1591, 0612
