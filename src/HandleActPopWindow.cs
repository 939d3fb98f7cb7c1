/*
 * Shows a series of activity popup pictures one at a time, taking each item from ActivityPopSys by
 * the index in m_state. Opening the window sets that index and draws the item; the close button
 * moves to the next item and hides the window after the last. The skip button asks Lua to send the
 * choice, and the on-screen skip mark changes only when the ActivityPopSetSkipSuc event arrives
 * and SetSkipSuc runs.
 */
using UnityEngine;
using System.Collections;
using zenrelin;

public class HandleActPopWindow : WindowRoot 
{
    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The first event argument arrives boxed as a double, so it is unboxed to double before
        // narrowing to int; the second is the new skip flag.
        EventSys.Instance.AddHander(EEventType.ActivityPopSetSkipSuc, (id, p1, p2) => { SetSkipSuc((int)(double)p1, (bool)p2); });
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, 10, false);
        base.InitWindow(open, state);

        if (open)
        {
            this.m_state = state;
            this.InitWindowDetail();
        }

    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false)) return;

        base.HandleWidgetClick(gb);

        if (gb == null) return;

        string widgetName = gb.name;
        switch (widgetName)
        {
            case "close_btn":
                this.HandleClickCloseBtn();
                break;
            case "skip_btn":
                this.HandleClickSkipBtn();
                break;
            case "pic":
                break;
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    //系统和活动可以跳转
    private void HandleJumpBtn()
    {
        ActivityPopItem info = ActivityPopSys.Instance.GetPopItem(this.m_state);

        //活动
        if (info.m_actID != 0 && info.m_sysID == 0)
        {
            LuaSystemRoot LuaAD = GameRoot.Instance.GetLuaSystem("ActivityData");
            if (LuaAD == null) return;
            LuaAD.CallLuaFunc("openActWindowByID", info.m_actID);
            return;
        }

        //系统
        if (info.m_sysID != 0 && info.m_actID == 0)
        {
            ResOpenNewFunctionAdvance resData =(ResOpenNewFunctionAdvance)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResOpenNewFunctionAdvanceList>(info.m_sysID);

            if (resData == null) return;

            //判断等级
            if (resData.ConditionLevel > CAccMgr.Instance.Level)
            {
                WindowRoot.ShowTips(TextData.GetText(8190, resData.ConditionLevel.ToString(), resData.Function));
                return;
            }

            LuaSystemRoot LuaAD = GameRoot.Instance.GetLuaSystem("tortadorLuaTool");
            if (LuaAD == null) return;
            LuaAD.CallLuaFunc("OpenSysWindowByID", info.m_sysID);
        }
    }

    private void HandleClickCloseBtn()
    {
        // With 3 items, closing at index 0 or 1 shows the next item, and closing at index 2 hides
        // the window.
        if (m_state < m_itemCount - 1)
        {
            this.m_state++;
            this.InitWindowDetail();
        }
        else
        {
            this.InitWindow(false);
        }
    }

    private void SetSkipSuc(int id, bool skip_flag)
    {
        this.SetActive(GetTrans("skip_on"), skip_flag);
        ActivityPopSys.Instance.SetSkip(id, skip_flag);
    }

    private void HandleClickSkipBtn()
    {
        var info = ActivityPopSys.Instance.GetPopItem(this.m_state);

        LuaSystemRoot la = GameRoot.Instance.GetLuaSystem("ActivityData");
        la.CallLuaFunc("SendPickForCSharp", ActivityPopSys.Instance.m_actID, info.m_id, EEventType.ActivityPopSetSkipSuc);
    }

    private void InitWindowDetail()
    {
        // The count is re-read on every draw, so the close button's bound follows the list's
        // current size.
        m_itemCount = ActivityPopSys.Instance.GetItemListCount();
        Transform t_pic = GetTrans("pic");

        ActivityPopItem info = ActivityPopSys.Instance.GetPopItem(this.m_state);      

        this.SetActive(GetTrans("skip_on"), info.m_skip);

        StartCoroutine(SetTexture(t_pic, info.m_name));
    }

    IEnumerator SetTexture(Transform trans,string name)
    {
        WWW txx = new WWW("file:///" + Application.persistentDataPath + "/ACTexture/" + name);

        // Polls about once per frame until the local file has loaded.
        while (!txx.isDone)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }

        SetActive(trans, false);
        trans.GetComponent<UITexture>().mainTexture = txx.texture;
        SetActive(trans, true);

        txx.Dispose();
    }

    /// <summary>
    /// Index of the item on screen, also used as the window's state.
    /// </summary>
    int m_state;
    int m_itemCount;

}
