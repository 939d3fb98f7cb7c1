/*
 * Shows a preview of a game function that opens soon, and closes as soon as the OK button is
 * pressed. State 0 asks the function-advance system for the next function to open, while state 1
 * takes an entry placed in the UI temp data pool. A null entry closes the window at once. Texts
 * switch between an "advance" layout, with a level and stage condition, and the entry's own open
 * texts.
 */
using UnityEngine;

public class HandlePreFunctionWindow : WindowRoot {
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1);
        base.InitWindow(open, state);
        if(open)
        {
            InitWindowDetail(state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if(CheckBtnCanClick(gb) == false)
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch(name)
        {
            case "btn_ok":
                InitWindow(false, 0);
                break;
        }
    }
    
    private void InitWindowDetail(int state)
    {
        switch(state)
        {
            case 0:

                InitOpenFunction(OpenFunctionAdvanceSys.Instance.GetNextOpenFunciton());
                break;
            case 1:
                InitOpenFunction((zenrelin.ResOpenNewFunctionAdvance)UITempDataPool.GetData(EnumUITempData.ETD_OpenNewFunction));
                break;
        }
    }

    private void InitOpenFunction(zenrelin.ResOpenNewFunctionAdvance item)
    {
        if(item == null)
        {
            InitWindow(false, 0);
            return;
        }
        bool isAdvance = OpenFunctionAdvanceSys.Instance.IsFunctionAdvance(item);
        // In the advance layout label2 uses a fixed text and the stage tips are shown; otherwise
        // it uses the entry's first open text and the tips stay hidden.
        SetLabel(GetTrans("label2"), isAdvance ? TextData.GetText(400750) : item.opentext1);
        SetActive(GetTrans("nextOpenLevelTips"), isAdvance);
        LoadIcon(GetTrans("nextFunico"), item.SmallIcon);
        SetLabel(GetTrans("nextFunTip"), item.Function);
        SetLabel(GetTrans("nextOpenText"), item.text);
        if(!isAdvance)
        {
            SetLabel(GetTrans("nextOpenLevel"), item.opentext2);
        }
        else
        {
            // A condition level of exactly 101 gets a fixed text instead of the formatted level
            // text.
            if(item.ConditionLevel == 101)
            {
                SetLabel(GetTrans("nextOpenLevel"), TextData.GetText(1190));
            }
            else
            {
                SetLabel(GetTrans("nextOpenLevel"), TextData.GetText(EnumText.ET_OpenNewFunctionLevel, item.ConditionLevel.ToString()));
            }
        }
        SetLabel(GetTrans("nextOpenLevelTips"), OpenFunctionAdvanceSys.Instance.GetConditionStageStr(item));
    }

}
