/*
 * Declares protobuf-net contracts for a record with two required integer fields and for a list
 * message that carries those records as repeated field 1. Callers deserialize the list type and
 * walk its list. Each record keeps its numbers in EvalueInit wrappers rather than plain ints.
 * Fields with tags the contract does not know are kept in an extension object, so they survive a
 * round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace zenrelin {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMonsterDrop")]
  public class ResMonsterDrop : global::ProtoBuf.IExtensible {
    private EvalueInit _ID = new EvalueInit(0);
    /// <summary>
    /// TwosComplement writes the int as a plain varint, so a negative value takes ten bytes on the
    /// wire. IsRequired makes protobuf-net write the field even when it holds the default value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _ratedrop = new EvalueInit(0);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ratedrop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ratedrop {
      get { return _ratedrop.m_value; }
      set { _ratedrop.m_value = value; }
    }
    private ProtoBuf.IExtension extensionObject;
		  ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { 
				return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
		}
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResMonsterDropList")]
  public class ResMonsterDropList : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The list is readonly and has only a getter, so protobuf-net fills it by adding to this
    /// instance; reading into a reused object appends rather than replaces.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResMonsterDrop> _list = new System.Collections.Generic.List<ResMonsterDrop>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResMonsterDrop> list {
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
