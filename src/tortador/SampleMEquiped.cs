/*
 * Carries two optional int fields, case_id and quality, in a protobuf-net message; each is written
 * as a varint only when non-zero, and unknown incoming fields are preserved in the extension
 * object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SampleMEquiped")]
  public partial class SampleMEquiped : global::ProtoBuf.IExtensible
  {
    private int _case_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int case_id
    {
      get { return _case_id; }
      set { _case_id = value; }
    }

    /// <summary>
    /// Tag 0x10 (field 2, wire type 0); a quality of 5 encodes as the two bytes 0x10 0x05.
    /// </summary>
    private int _quality = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
