/*
 * Pushes a change to the best arena rank. It carries an optional CSItem together with the current
 * and best ranks as ints, under protobuf-net field numbers 1 to 3. A field left at its default is
 * not written, and a reader then sees that default.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCArenaBestRankChangePush")]
  public partial class SCArenaBestRankChangePush : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The item stays null when it is not sent, and protobuf-net skips a null item when writing.
    /// Readers must therefore check it for null before use.
    /// </summary>
    private CSItem _item = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CSItem item
    {
      get { return _item; }
      set { _item = value; }
    }

    /// <summary>
    /// A rank of 0 is the default and is never written, so a receiver sees 0 for both "rank 0" and
    /// "no rank sent".
    /// </summary>
    private int _currRank = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currRank
    {
      get { return _currRank; }
      set { _currRank = value; }
    }

    private int _bestRank = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bestRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bestRank
    {
      get { return _bestRank; }
      set { _bestRank = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
