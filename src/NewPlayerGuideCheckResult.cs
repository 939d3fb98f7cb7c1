/// <summary> Result of checking whether a new-player guide module or step may run. </summary>
public enum NewPlayerGuideCheckResult
{
    Success = 0,
    LevelInsufficientError = 1,
    LevelExceedError = 2,
    Error = 3,
    Accomplished = 4,
    TimeError = 5,
    Skip = 6,
    Ineligible = 7,
    SceneError = 8,
    WindowError = 9,
    UIError = 10,
    TypeError = 11,
    OpenTimeError = 12,
    ConditionError = 13,
    LevelSmallError = 14,
    ModuleError = 15,
    NotBeFirstStepError = 16,
    CardPreviewOpenError = 17,
    StepSceneError = 18
}
