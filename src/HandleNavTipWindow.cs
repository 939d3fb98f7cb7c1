using UnityEngine;

public class HandleNavTipWindow : WindowRoot
{
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1);
        base.InitWindow(open, state);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        // Closes itself only once both automatic path-walking and route finding have stopped. This
        // is checked once per second.
        if( !SceneManager.Instance.IsSelfNavMove() && !GoalMgrSys.IsNavRoadFind )
        {
            InitWindow(false, 0);
        }
    }
}
