/*
 * Declares a protobuf-net list message whose field 1 repeats ResCardRelationItem records. Unknown
 * fields go to the extension object, and deserializing fills the readonly list by appending to it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace zenrelin {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCardRelationList")]
  public class ResCardRelationList : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Declared here before the list, unlike the sibling files; the order of fields in the class
    /// has no effect on the wire format.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<ResCardRelationItem> _list = new System.Collections.Generic.List<ResCardRelationItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResCardRelationItem> list {
      get { return _list; }
    }
  
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { 
				return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
		}
  }
  
  #endregion
}

#endregion
#pragma warning restore 1591, 0612
