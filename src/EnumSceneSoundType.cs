/// <summary>
/// Scene sound cues numbered from zero in declaration order, so each value is its position;
/// inserting a member shifts every later value.
/// </summary>
public enum EnumSceneSoundType
{
    Scene_airship = 0,
    Scene_chain_bridge,
    Scene_gate,
    Scene_jiguanmen,
    Scene_kumumen_open,
    Scene_kumumen_close,
    Scene_lift,
    Scene_lightening,
    Scene_raft,
    Scene_strop_loop,
    Scene_jump,
    Scene_strop_land,
    Scene_hell_gate,
    Scene_hell_zhenfa,
    Scene_hell_ladder,
    Scene_wood_door,
    Scene_gear_door,
    Scene_wood_bridge,
    Scene_hell_StageDown,
    Scene_hell_waterfall,
    Scene_hell_anim
}
