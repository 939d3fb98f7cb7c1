using System;
using ProtoBuf;

/// <summary>
/// Scene object data message. The game's files use only its nested action names, which go straight
/// into ScenePlayer.HanleEatPeachState(int), so they are int constants: 1 squat (sit down to eat),
/// 2 stand and eat, 3 stand up (the order ScenePlayer plays them in).
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCObjectData")]
public partial class SCObjectData : global::ProtoBuf.IExtensible
{
  public static class DataActionName
  {
    public const int DAN_SQUAT = 1;
    public const int DAN_STAND = 2;
    public const int DAN_STANDUP = 3;
  }

  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
