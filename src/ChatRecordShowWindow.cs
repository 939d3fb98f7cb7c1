/*
 * Shows a small record window with one of two status icons and a progress bar whose width follows
 * elapsed time against a limit. CreateWindow resolves the child transforms and publishes the live
 * window through the static Instance, and callers then drive it with SetWindowType and
 * SetProgress. Closing through InitWindow(false) resets the cached type and time, so the next
 * values after reopening are applied instead of being skipped as repeats.
 */
using UnityEngine;

public class ChatRecordShowWindow : WindowRoot 
{
    
    private Transform stat_1;
    private Transform stat_2;
    private UISprite progress_bar;      //进度条控件
    
    public enum RecordShowType
    {
        RECORD_1 = 0,
        RECORD_2,
        INITWINDOWFALSE,
        NONE,
    }

    public static ChatRecordShowWindow Instance;


    public override void InitWindow( bool open = true, int state = 0 )
    {
        InitCamera(open);
        base.InitWindow( open );
        if( open == false )
        {
            // Resetting both caches here is what lets SetWindowType and SetProgress act again on
            // the same values after the window reopens.
            window_type = RecordShowType.NONE;
            cur_time = -1;
        }
        else
        {
            InitWindowDetail();
        }
    }
    
    protected override void CreateWindow() 
    {
        base.CreateWindow();
        InitTransform();
        InitConstant();
        InitVariable();
        AddWindowEvent();
    }
    /// <summary>
    /// Inits the transform.
    /// </summary>
    private void InitTransform()
    {
        stat_1 = GetTrans("ico_stat1");
        stat_2 = GetTrans("ico_stat2");
        progress_bar = GetTrans("progress").GetComponent<UISprite>();

    }
    private void InitConstant()
    {
    }
    /// <summary>
    /// Inits the variable.
    /// </summary>
    private void InitVariable()
    {
        Instance = this;
    }
    /// <summary>
    /// Adds the window event.
    /// </summary>
    private void AddWindowEvent()
    {
        EventSys eventSys = EventSys.Instance;
    }
    protected override void HandleWidgetClick( GameObject gb )
    {
        if(CheckBtnCanClick(gb) == false)
            return;
        base.HandleWidgetClick(gb);
        string button_name = gb.name;
        
    }
    /// <summary>
    /// Inits the window detail.
    /// </summary>
    private void InitWindowDetail()
    {
    }
    /// <summary>
    /// Full bar width in pixels, reached when time equals time_limit.
    /// </summary>
    int progress_dimensions_x = 180;
    int progress_dimensions_y = 6;          //纵轴大小
    private RecordShowType window_type = RecordShowType.NONE;
    /// <summary>
    /// -1 acts as "nothing shown yet", so the first real time value always passes the repeat check
    /// in SetProgress.
    /// </summary>
    private int cur_time = -1;
    public void SetWindowType( RecordShowType type )
    {
        // A repeated type is ignored, so the icons are only touched when the type actually
        // changes.
        if( window_type == type )
            return;
        window_type = type;
        switch(window_type)
        {
            case RecordShowType.RECORD_1:
                    SetActive(stat_1,true);
                    SetActive(stat_2,false);
                break;
            case RecordShowType.RECORD_2:
                    SetActive(stat_1,false);
                    SetActive(stat_2,true);
                break;
            case RecordShowType.INITWINDOWFALSE:
                    // InitWindow(false) sets window_type back to NONE, so a later INITWINDOWFALSE
                    // request is not skipped as a repeat.
                    InitWindow(false);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 设置进度条长度
    /// </summary>
    /// <param name="time">当前时间</param>
    /// <param name="time_limit">规定时间</param>
    public void SetProgress(int time, int time_limit )
    {
        if( cur_time == time )
            return;
        cur_time = time;
        // Multiplying before dividing keeps integer precision: time 30 with limit 60 gives
        // 180*30/60 = 90 pixels, while dividing first would give 0 for any time below the limit.
        progress_bar.SetDimensions( progress_dimensions_x * cur_time / time_limit, progress_dimensions_y );
    }
}
