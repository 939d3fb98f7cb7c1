/*
 * Models a three-level protobuf-net tree. A list message repeats records under tag 1; each record
 * carries an ID, an integer condition and a repeated list of talk entries; each talk entry holds
 * an integer From plus Content and Sound strings. Deserializing the outer list builds the whole
 * tree in one pass, and every nested list is filled by appending to its readonly instance.
 * Integers are held in EvalueInit wrappers, and strings are plain fields that start as null.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace zenrelin {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPlotTalk")]
  public class ResPlotTalk : global::ProtoBuf.IExtensible {
    /// <summary>
    /// From is only a number here; this type performs no lookup or check on its value.
    /// </summary>
    private EvalueInit _From = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"From", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int From {
      get { return _From.m_value; }
      set { _From.m_value = value; }
    }
      private string _Content;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Content {
      get { return _Content; }
      set { _Content = value; }
    }
      private string _Sound;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Sound {
      get { return _Sound; }
      set { _Sound = value; }
    }
      private ProtoBuf.IExtension extensionObject;
		  ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { 
				return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
		}
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPlot")]
  public class ResPlot : global::ProtoBuf.IExtensible {
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _condition = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int condition {
      get { return _condition.m_value; }
      set { _condition.m_value = value; }
    }
    /// <summary>
    /// Tag 3 repeats nested ResPlotTalk messages in stream order, so the list keeps the order in
    /// which the entries were written. An absent field leaves the list empty, never null, because
    /// the field is initialized and readonly.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResPlotTalk> _talk = new System.Collections.Generic.List<ResPlotTalk>();
    [global::ProtoBuf.ProtoMember(3, Name=@"talk", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResPlotTalk> talk {
      get { return _talk; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { 
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
		}
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPlotList")]
  public class ResPlotList : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Deserializing a second stream into the same instance appends its records after the existing
    /// ones, which can leave two entries with the same ID; nothing here removes duplicates.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResPlot> _list = new System.Collections.Generic.List<ResPlot>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResPlot> list {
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
