/*
 * A window with no content of its own: it opens and closes through the shared window root and
 * closes itself when back_btn is clicked.
 */
using UnityEngine;

public class HandleConstellationSecondWindow : WindowRoot
{
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }
    

    protected override void HandleWidgetClick(GameObject gb)
    {

        // The click gate runs before the base handler; the null check comes only after it.
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string name = gb.name;
        if (name != null)
        {
            if (name == "back_btn")
            {
                InitWindow(false, 0);
            }
        }
    }

    private void InitWindowDetail()
    {

    }
}
