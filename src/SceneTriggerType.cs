/// <summary> Kind of scene trigger. </summary>
public enum SceneTriggerType
{
    /// <summary>
    /// Numbering starts at 1 and no member has the value 0, so a default or zeroed SceneTriggerType
    /// names no trigger kind.
    /// </summary>
    TriggerEndFuben = 1,
    TriggerPlayAnim = 2,
    TriggerThuderStorm = 3,
    TriggerHideObject = 4,
    TriggerChangeSkybox = 5,
    TriggerCameraChangeHeight = 6,
    TriggerAnimHideDoor = 7,
    TriggerAnimMoveCamera = 8,
    TriggerEnableTriggerCollider = 9,
    TriggerEnablePassAndBatchKushuFX = 10,
    TriggerStartKushuFX = 11,
    TriggerStopKushuFX = 12,
    TriggerPlayYunJing = 13,
    TriggerTurnOnByDefault = 14,
    TriggerPlayPlotOnce = 15,
    TriggerCameraChangeAngle = 16,
    TriggerPlayEffect = 17,
    TriggerStopEffect = 18,
    TriggerSetFog = 19,
    TriggerCreateMonster = 20,
    TriggerNoticeServer = 21,
    /// <summary>
    /// The explicit values run from 1 to 22 with no gaps, ending here.
    /// </summary>
    TriggerOpenCDArea = 22
}
