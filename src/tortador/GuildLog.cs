/*
 * Stores one log entry for protobuf-net as an int op, two name strings and an int time, on tags 1
 * to 4, each with a DefaultValue equal to its initial value.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  /// <summary>
  /// One guild log entry: the operation (GuildLogType) and the names involved.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildLog")]
  public partial class GuildLog : global::ProtoBuf.IExtensible
  {
    public GuildLog() {}

    private int _op = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int op
    {
      get { return _op; }
      set { _op = value; }
    }

    /// <summary>
    /// Both names start empty and read back empty when absent, so a log entry that involves only
    /// one name can leave name_2 unset without it becoming null.
    /// </summary>
    private string _name_1 = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name_1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name_1
    {
      get { return _name_1; }
      set { _name_1 = value; }
    }

    private string _name_2 = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name_2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name_2
    {
      get { return _name_2; }
      set { _name_2 = value; }
    }

    /// <summary>
    /// time is a 32-bit int, so it holds at most 2,147,483,647; any unit or epoch is decided by the
    /// code that fills it.
    /// </summary>
    private int _time = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
