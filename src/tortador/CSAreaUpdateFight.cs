/*
 * Sends two separate repeated fields, string keys on tag 1 and double values on tag 2. Pairing
 * keys[i] with values[i] works only if both lists are filled in the same order, and nothing here
 * checks that their counts match.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSAreaUpdateFight")]
  public partial class CSAreaUpdateFight : global::ProtoBuf.IExtensible
  {
    public CSAreaUpdateFight() {}

    /// <summary>
    /// Both lists start empty and are read-only references, so callers add to them and never assign
    /// new lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _keys = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"keys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> keys
    {
      get { return _keys; }
    }
    private readonly global::System.Collections.Generic.List<double> _values = new global::System.Collections.Generic.List<double>();
    [global::ProtoBuf.ProtoMember(2, Name=@"values", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<double> values
    {
      get { return _values; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
