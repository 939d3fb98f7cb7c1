/// <summary>
/// Scene trigger kinds. Trigger data of a scene share one int kind space (ETriggerType, SceneTrigger.TriggerType, TriggerType, CPlotTrigger.SubType), so each block has its own numbers.
/// </summary>
public class SceneTrigger
{
    /// <summary>Trigger kinds (the m_type of a trigger) the battle game types look for.</summary>
    public static class TriggerType
    {
        public const int TT_BatchMonsterAppear = 101;
        public const int TT_InsceneAnim = 102;
        public const int TT_CameraAnim = 103;
        public const int TT_CutScene = 104;
        public const int TT_DelayInitDoor = 105;
        public const int TT_AutoAttackSearchDoor = 106;
        public const int TT_OrganTrigger = 107;
        public const int TT_DelaySpawnMonsters = 108;
    }
}
