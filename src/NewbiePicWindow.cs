/*
 * A window that raises Close_NewbieWindow whenever it is closed, and closes itself when the object
 * named "bg" is clicked.
 */
using UnityEngine;

using zenrelin;

class NewbiePicWindow : WindowRoot
{
    public override void InitWindow(bool open=true,int state=0)
    {     
        InitCamera(open);
        base.InitWindow(open,state);
        // A bg click closes through this same path, so the event fires on that close too.
        if (!open)
        {
            EventSys.Instance.AddEvent(EEventType.Close_NewbieWindow);
        }
    }
    
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if (gb == null)return;
        string name_ = gb.name;
        switch (name_)
        {
            case "bg":
                {
                    InitWindow(false);
                }
                break;
        }
    }
}
