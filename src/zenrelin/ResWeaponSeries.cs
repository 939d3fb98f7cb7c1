/*
 * Declares protobuf-net contracts for a series record, its list wrapper, and a small pair type for
 * the record's nested entries. A series record holds an ID, eight string fields, three integer
 * settings and a repeated list of id/num pairs; the wrapper repeats series records under tag 1.
 * Fields are declared out of tag order, so the tag numbers in the attributes define the wire
 * layout, not the positions of the properties. Integers are held in EvalueInit wrappers, and
 * strings start as null.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace zenrelin {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WeaponSeriesItem")]
  public class WeaponSeriesItem : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Both fields of a pair are required integers, so each serialized pair writes tags 1 and 2
    /// even when they hold zero.
    /// </summary>
    private EvalueInit _id = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }
    private EvalueInit _num = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { 
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
		}
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWeaponSeries")]
  public class ResWeaponSeries : global::ProtoBuf.IExtensible {
    private EvalueInit _ID = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
      private string _WeaponName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"WeaponName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string WeaponName {
      get { return _WeaponName; }
      set { _WeaponName = value; }
    }
      private string _skill_tittle;
    /// <summary>
    /// Tag 7 sits between tags 2 and 3 in the class. protobuf-net identifies members by tag, so
    /// moving this declaration is harmless, while giving it another tag sends existing data
    /// elsewhere or leaves it as an unknown extension field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"skill_tittle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string skill_tittle {
      get { return _skill_tittle; }
      set { _skill_tittle = value; }
    }
      private string _skill_icon;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"skill_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string skill_icon {
      get { return _skill_icon; }
      set { _skill_icon = value; }
    }
      private string _text1;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"text1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text1 {
      get { return _text1; }
      set { _text1 = value; }
    }
      private string _text2;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"text2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text2 {
      get { return _text2; }
      set { _text2 = value; }
    }
      private string _text3;
    /// <summary>
    /// text3 to text5 use tags 9 to 11, which come after the list at 6 and the skill fields at 7
    /// and 8, so the text fields do not have consecutive tags. With 1 to 13 all taken, a new field
    /// must use 14 or above.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"text3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text3 {
      get { return _text3; }
      set { _text3 = value; }
    }
      private string _text4;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"text4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text4 {
      get { return _text4; }
      set { _text4 = value; }
    }
      private string _text5;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"text5", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text5 {
      get { return _text5; }
      set { _text5 = value; }
    }
    private EvalueInit _DisplayLevel = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"DisplayLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DisplayLevel {
      get { return _DisplayLevel.m_value; }
      set { _DisplayLevel.m_value = value; }
    }
    private readonly global::System.Collections.Generic.List<WeaponSeriesItem> _items = new System.Collections.Generic.List<WeaponSeriesItem>();
    /// <summary>
    /// The items list has no IsRequired flag. An empty list writes nothing for tag 6, and reading
    /// data without that tag leaves the list empty rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<WeaponSeriesItem> items {
      get { return _items; }
    }
    private EvalueInit _weapongift = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"weapongift", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weapongift {
      get { return _weapongift.m_value; }
      set { _weapongift.m_value = value; }
    }
    private EvalueInit _isFree = new EvalueInit(0);
    /// <summary>
    /// isFree is an int, not a bool, so it can store any value; this type gives no meaning to
    /// particular values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"isFree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isFree {
      get { return _isFree.m_value; }
      set { _isFree.m_value = value; }
    }
      private ProtoBuf.IExtension extensionObject;
		  ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { 
				return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
		}
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWeaponSeriesList")]
  public class ResWeaponSeriesList : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Like the other list wrappers, this readonly list is filled by appending, so a reused
    /// instance accumulates series across reads.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResWeaponSeries> _list = new System.Collections.Generic.List<ResWeaponSeries>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResWeaponSeries> list {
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
