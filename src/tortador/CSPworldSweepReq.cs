/*
 * Carries mapID at tag 1, sweepTimes at tag 2 and diamondTimes at tag 3, all plain-varint ints.
 * Any that equals 0 is left out of the encoding.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPworldSweepReq")]
  public partial class CSPworldSweepReq : global::ProtoBuf.IExtensible
  {
    public CSPworldSweepReq() {}

    private int _mapID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    /// <summary>
    /// A sweepTimes of 3 is written as 0x10 0x03, where the key is (2 &lt;&lt; 3) | 0 = 16.
    /// </summary>
    private int _sweepTimes = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sweepTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sweepTimes
    {
      get { return _sweepTimes; }
      set { _sweepTimes = value; }
    }
    /// <summary>
    /// Values from 128 upward take two or more varint bytes. For example, 300 encodes as 0xAC 0x02.
    /// </summary>
    private int _diamondTimes = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"diamondTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int diamondTimes
    {
      get { return _diamondTimes; }
      set { _diamondTimes = value; }
    }
    /// <summary>
    /// Holds unknown fields read from the wire for later re-serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
