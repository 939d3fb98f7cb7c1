/*
 * Fills three describe labels with fixed texts each time it opens; the close button is its only
 * handled click.
 */
using UnityEngine;

internal class HandleCountryWarAssistWindow : WindowRoot {

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    private void InitWindowDetail()
    {
		// Text ids run opposite to the label index: label_describe0 gets 2000229 and
		// label_describe2 gets 2000227.
		SetLabel(GetTrans("label_describe0"),TextData.GetText(2000229));
		SetLabel(GetTrans("label_describe1"),TextData.GetText(2000228));
		SetLabel(GetTrans("label_describe2"),TextData.GetText(2000227));
    }
	
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string gbName = gb.name;
        switch (gbName)
        {
        case "closebtn":
            InitWindow(false);
            break;
        }
    }
}
