/*
 * Holds an ordered list of int seeds as repeated tag 1 of a protobuf-net message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RandomSeed")]
  public partial class RandomSeed : global::ProtoBuf.IExtensible
  {
    public RandomSeed() {}

    /// <summary>
    /// readonly keeps the list instance fixed while decoding adds to it; elements are written
    /// unpacked, each with its own key, so seeds 1, 2 and 3 encode as 08 01 08 02 08 03.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _seed = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"seed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> seed
    {
      get { return _seed; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
