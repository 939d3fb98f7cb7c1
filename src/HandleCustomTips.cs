/*
 * A confirmation popup for recalling a job. Callers assign OnInitWindow to fill its content, and
 * InitReacallJob passes that callback the window transform and the target ID. recallBtn then sends
 * OnAppointJob with the stored ID and 0, and closes the window.
 */
using System;
using UnityEngine;

//自定义
public class HandleCustomTips : WindowRoot 
{
    public Action<Transform, long> OnInitWindow;

    long m_rid;


    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);

        if (!open)
        {
            // The callback is dropped on close, so each open needs it assigned again.
            OnInitWindow = null;
        } 
    } 

    protected override void CreateWindow()
    {
        base.CreateWindow(); 
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb); 

        if (gb == null)
            return;

        switch (gb.name)
        {
            case "bg_blk":
            case "btn_close":
            case "cancelBtn":
                {
                    InitWindow(false);
                }
                break;
            case "recallBtn":
                {
                    CCountrySys.Instance.OnAppointJob(m_rid, 0);
                    InitWindow(false);
                } break;
               

        }
    }

    /// <summary>
    /// 弹框-确认召回操作
    /// </summary>
    public void InitReacallJob(long rid)
    {
        if (OnInitWindow != null)
        {
            OnInitWindow(transform, rid);
        }

        // The ID is stored after the callback runs. recallBtn uses whichever ID the last call
        // stored.
        m_rid = rid;
    }
}
