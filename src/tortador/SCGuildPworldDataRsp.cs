/*
 * Combines three integers, times, surplus_times and canChallengeTime, with four repeated lists:
 * ints in captured_cityIDs and nested AttackCity, PassMaps and PassRecord records. Each list is
 * get-only and is filled by appending on read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildPworldDataRsp")]
  public partial class SCGuildPworldDataRsp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Kept separate from surplus_times; this class does no arithmetic between them.
    /// </summary>
    private int _times = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }

    private int _surplus_times = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"surplus_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int surplus_times
    {
      get { return _surplus_times; }
      set { _surplus_times = value; }
    }

    /// <summary>
    /// Not packed, so each int is written with its own field-3 key. For example, three IDs produce
    /// three key-value pairs.
    /// </summary>
    private global::System.Collections.Generic.List<int> _captured_cityIDs = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"captured_cityIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> captured_cityIDs
    {
      get { return _captured_cityIDs; }
    }

    /// <summary>
    /// Each AttackCity is a length-delimited nested message under tag 4. If the field is absent,
    /// the list stays empty rather than null.
    /// </summary>
    private global::System.Collections.Generic.List<AttackCity> _citys = new global::System.Collections.Generic.List<AttackCity>();
    [global::ProtoBuf.ProtoMember(4, Name=@"citys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AttackCity> citys
    {
      get { return _citys; }
    }

    /// <summary>
    /// Decoded entries are appended in wire order. Merging into an existing instance adds to these
    /// entries instead of replacing them.
    /// </summary>
    private global::System.Collections.Generic.List<PassMaps> _passMaps = new global::System.Collections.Generic.List<PassMaps>();
    [global::ProtoBuf.ProtoMember(5, Name=@"passMaps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PassMaps> passMaps
    {
      get { return _passMaps; }
    }

    /// <summary>
    /// Like the other lists, this one cannot be reassigned. To send new records, clear it and add
    /// entries.
    /// </summary>
    private global::System.Collections.Generic.List<PassRecord> _passRecord = new global::System.Collections.Generic.List<PassRecord>();
    [global::ProtoBuf.ProtoMember(6, Name=@"passRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PassRecord> passRecord
    {
      get { return _passRecord; }
    }

    /// <summary>
    /// A varint that is left out when 0, so a receiver cannot tell zero from a missing field.
    /// </summary>
    private int _canChallengeTime = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"canChallengeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int canChallengeTime
    {
      get { return _canChallengeTime; }
      set { _canChallengeTime = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
