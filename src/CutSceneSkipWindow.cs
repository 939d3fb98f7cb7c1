/*
 * Routes button clicks on the cut-scene skip window to the CutSceneSys singleton, sending the
 * next, previous and pause buttons to NextSB, PrevSB and PauseSB.
 */
using UnityEngine;

public class CutSceneSkipWindow : WindowRoot
{
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, false, false, -1);
        base.InitWindow(open, state);
        m_cameraStruct.m_uicamera.allowMultiTouch = true;
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // The base handler runs first and also receives a null object.
        base.HandleWidgetClick(gb);
        if(gb==null)
        {
            return;
        }

        // Buttons are matched by exact GameObject name, and any other name falls through to the
        // default and is ignored.
        switch (gb.name)
        {
            case "nextBtn":
                {
                    CutSceneSys.Instance.NextSB();
                }
                break;
            case "prevBtn":
                {
                    CutSceneSys.Instance.PrevSB();
                }
                break;
            case "pauseBtn":
                {
                    CutSceneSys.Instance.PauseSB();
                }
                break;
            default:
                break;
        }
    }
}
