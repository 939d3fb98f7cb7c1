/// <summary> Account registration step sent to the server. </summary>
public enum EAccountStep
{
    AccountRegFinishStep_CutSceneEnter = 1
}
