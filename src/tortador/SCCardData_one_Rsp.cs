/*
 * Carries two repeated nested-message lists in a protobuf-net message, cards at field 1 and teams
 * at field 2, with nothing in this code linking one list to the other. Both lists exist from
 * construction and are only added to on read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCardData_one_Rsp")]
  public partial class SCCardData_one_Rsp : global::ProtoBuf.IExtensible
  {
    private global::System.Collections.Generic.List<CardInfo_one> _cards = new global::System.Collections.Generic.List<CardInfo_one>();
    [global::ProtoBuf.ProtoMember(1, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CardInfo_one> cards
    {
      get { return _cards; }
    }

    private global::System.Collections.Generic.List<CardTeam_one> _teams = new global::System.Collections.Generic.List<CardTeam_one>();
    /// <summary>
    /// Elements go out under tag 0x12, one length-delimited record each, and their order within the
    /// list is preserved.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"teams", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CardTeam_one> teams
    {
      get { return _teams; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
