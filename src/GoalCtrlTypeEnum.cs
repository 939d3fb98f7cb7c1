/// <summary> Who controls a goal. </summary>
public enum GoalCtrlTypeEnum
{
    PlayerCtrl = 0
}
