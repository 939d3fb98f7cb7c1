/*
 * Cutscene level type: it always reports a special game over, appears no next batch, needs no pet
 * and cannot be paused.
 */
using UnityEngine;

public class CCutsceneGameType : CBaseGameType
{
    public override void InitGameScene()
    {
        base.InitGameScene();
    }
    protected override bool CheckHasSpecailGameOver()
    {
        // The base result is discarded, so the answer is always true.
        base.CheckHasSpecailGameOver();
        return true;
    }
    protected override void HandleAppearNext()
    {

    }

    //剧情关卡不需要npc宠物
    public override bool CheckNeedInitPet()
    {
        return false;
    }

    public override bool CheckCanPause()
    {
        return false;
    }
}
