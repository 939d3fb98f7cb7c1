/*
 * Returns the result of refining an artifact: id, level, current experience and two int counters,
 * two_crit and five_crit, under protobuf-net field numbers 1 to 5. Every field is a TwosComplement
 * varint that is left out at 0, so a reply where nothing changed can encode to very few bytes.
 * Nothing here relates the crit counters to cur_exp or lev.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArtifactRefiningRsp")]
  public partial class SCArtifactRefiningRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// id uses field number 1 here and in SCArtifactInfoRsp. That is only a match within each type,
    /// because field numbers are scoped to their own message.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    private int _lev = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lev
    {
      get { return _lev; }
      set { _lev = value; }
    }

    private int _cur_exp = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cur_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cur_exp
    {
      get { return _cur_exp; }
      set { _cur_exp = value; }
    }

    /// <summary>
    /// Both crit counts read as 0 when absent. A sender that wants to report 0 therefore needs no
    /// bytes for them.
    /// </summary>
    private int _two_crit = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"two_crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int two_crit
    {
      get { return _two_crit; }
      set { _two_crit = value; }
    }

    /// <summary>
    /// A negative five_crit would take ten varint bytes. Nothing here limits the values to zero or
    /// above.
    /// </summary>
    private int _five_crit = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"five_crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int five_crit
    {
      get { return _five_crit; }
      set { _five_crit = value; }
    }

    /// <summary>
    /// Unknown fields from a sender are kept here and written back out on re-serialization, so
    /// forwarding this message does not drop them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
