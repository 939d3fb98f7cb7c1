/*
 * Protobuf-net message with a repeated integer list, an integer p_id and an optional nested
 * yyb_payInfo, numbered 1 to 3 on the wire.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSDiamondReBuyReq")]
  public partial class CSDiamondReBuyReq : global::ProtoBuf.IExtensible
  {
    public CSDiamondReBuyReq() {}

    /// <summary>
    /// Get-only and created with the object, so deserialization appends to this list; packing is
    /// not enabled, so each element gets its own tag, e.g. [3, 7] becomes 08 03 08 07.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _diamond_bags = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"diamond_bags", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> diamond_bags
    {
      get { return _diamond_bags; }
    }
    private int _p_id = default(int);
    /// <summary>
    /// Omitted when 0; p_id = 300 encodes as 10 AC 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"p_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int p_id
    {
      get { return _p_id; }
      set { _p_id = value; }
    }
    /// <summary>
    /// Null is skipped on write, and the setter keeps the caller's reference.
    /// </summary>
    private global::tortador.yyb_payInfo _yyb_pay = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"yyb_pay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.yyb_payInfo yyb_pay
    {
      get { return _yyb_pay; }
      set { _yyb_pay = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
