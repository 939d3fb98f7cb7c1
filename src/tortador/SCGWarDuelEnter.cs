/*
 * Combines two optional nested GWarDuelEnterGuild messages, ours (field 1) and opponents (field
 * 4), a pos of type CGuildWarSys.BattleBornType (field 2), an integer screen (field 3) and a
 * repeated GWarDuelHistoryFights list (field 5). Both guild fields stay null unless the message
 * supplies them, while historyFights is created empty and filled in place on read. Values equal to
 * their null, zero or type-default defaults are not written.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarDuelEnter")]
  public partial class SCGWarDuelEnter : global::ProtoBuf.IExtensible
  {
    private GWarDuelEnterGuild _ours = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ours", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GWarDuelEnterGuild ours
    {
      get { return _ours; }
      set { _ours = value; }
    }

    /// <summary>
    /// The default is default(CGuildWarSys.BattleBornType), so that value never reaches the wire
    /// and is what a reader sees when field 2 is missing.
    /// </summary>
    private CGuildWarSys.BattleBornType _pos = default(CGuildWarSys.BattleBornType);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(CGuildWarSys.BattleBornType))]
    public CGuildWarSys.BattleBornType pos
    {
      get { return _pos; }
      set { _pos = value; }
    }

    private int _screen = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"screen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int screen
    {
      get { return _screen; }
      set { _screen = value; }
    }

    /// <summary>
    /// Shares its type with ours but sits at tag 4, so the two are told apart only by field number
    /// on the wire.
    /// </summary>
    private GWarDuelEnterGuild _opponents = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"opponents", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GWarDuelEnterGuild opponents
    {
      get { return _opponents; }
      set { _opponents = value; }
    }

    private global::System.Collections.Generic.List<GWarDuelHistoryFights> _historyFights = new global::System.Collections.Generic.List<GWarDuelHistoryFights>();
    [global::ProtoBuf.ProtoMember(5, Name=@"historyFights", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GWarDuelHistoryFights> historyFights
    {
      get { return _historyFights; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
