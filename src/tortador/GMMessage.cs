/*
 * Carries a text in msg on tag 1 together with four optional ints, interval, time_begin, time_end
 * and mid, on tags 2 to 5, serialized by protobuf-net as varints.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GMMessage")]
  public partial class GMMessage : global::ProtoBuf.IExtensible
  {
    public GMMessage() {}

    /// <summary>
    /// Null by default, and a null msg is not written, so a message without text deserializes with
    /// msg still null.
    /// </summary>
    private string _msg = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    private int _interval = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"interval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int interval
    {
      get { return _interval; }
      set { _interval = value; }
    }
    /// <summary>
    /// time_begin and time_end are stored as given; this class does not check that one comes before
    /// the other, and being int they hold at most 2,147,483,647.
    /// </summary>
    private int _time_begin = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time_begin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time_begin
    {
      get { return _time_begin; }
      set { _time_begin = value; }
    }
    private int _time_end = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time_end
    {
      get { return _time_end; }
      set { _time_end = value; }
    }
    private int _mid = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      get { return _mid; }
      set { _mid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
