/*
 * Describes a protobuf-net message of eight fields: six optional ints and two repeated
 * nested-message lists. Every int is skipped while zero and reads back as zero when absent. groups
 * at field 3 and guards_hp at field 6 are filled on read by appending to the lists created with
 * the object. Decoding matches by field number, so fields may arrive in any order, and tags this
 * type lacks are kept in the extension store rather than lost.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCWarInfo")]
  public partial class SCCWarInfo : global::ProtoBuf.IExtensible
  {
    private int _kill_num = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"kill_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int kill_num
    {
      get { return _kill_num; }
      set { _kill_num = value; }
    }

    private int _dead_num = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dead_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dead_num
    {
      get { return _dead_num; }
      set { _dead_num = value; }
    }

    private global::System.Collections.Generic.List<CWarCountryGroup> _groups = new global::System.Collections.Generic.List<CWarCountryGroup>();
    /// <summary>
    /// Each group is one length-delimited record under tag 0x1A; records are appended in the order
    /// they arrive.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"groups", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CWarCountryGroup> groups
    {
      get { return _groups; }
    }

    private int _declare = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"declare", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int declare
    {
      get { return _declare; }
      set { _declare = value; }
    }

    private int _bedeclare = default(int);
    /// <summary>
    /// declare and bedeclare are distinct fields 4 and 5, so a bedeclare of 5 encodes as 0x28 0x05
    /// and leaves declare at 0 if it was not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bedeclare", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bedeclare
    {
      get { return _bedeclare; }
      set { _bedeclare = value; }
    }

    private global::System.Collections.Generic.List<CWarGuard> _guards_hp = new global::System.Collections.Generic.List<CWarGuard>();
    /// <summary>
    /// Uses the same element type as SCCWarGuardSync.guards, yet here it sits at field 6, so its
    /// tag byte is 0x32 rather than 0x0A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"guards_hp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CWarGuard> guards_hp
    {
      get { return _guards_hp; }
    }

    private int _gm_war_time = default(int);
    /// <summary>
    /// Field 7 has tag byte 0x38, so a value of 3600 encodes as 0x38 0x90 0x1C.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"gm_war_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gm_war_time
    {
      get { return _gm_war_time; }
      set { _gm_war_time = value; }
    }

    private int _status = default(int);
    /// <summary>
    /// Field 8 has tag byte 0x40; a negative status would take ten bytes because TwosComplement
    /// sign-extends the int to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
