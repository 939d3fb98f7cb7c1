/*
 * Base for guide step executions, which are also condition data: Init loads a step row, then
 * Execute, End and ForceEnd drive the step. The target is resolved in order: SetTargetWindow finds
 * the window from parameter 3 and suffix parameter 6, SetTarget finds the object inside it, and
 * SetTargetUIPos records its position. m_targetWindow and m_targetGO must be set before the
 * direction and float-position helpers run. The direction helpers split the screen into quadrants
 * to decide whether a floating hint sits above or below the target.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

/// <summary>  
/// 指引指示抽象类
/// </summary>
public class NewPlayerGuideStepExecution : NewPlayerGuideStepConditionData
{
    /// <summary>
    /// 指引ID
    /// </summary>
    protected ResGuideID m_guideID;

    /// <summary>
    /// 指引目标名字
    /// </summary>
    protected string m_targetName;

    /// <summary>
    /// 指引目标对象
    /// </summary>
    protected GameObject m_targetGO;

    /// <summary>
    /// 指引目标窗口
    /// </summary>
    protected WindowRoot m_targetWindow;

    /// <summary>
    /// 指引目标3D坐标
    /// </summary>
    protected Vector3 m_targetUIPos;

    /// <summary>
    /// 指引是否是在主城
    /// </summary>
    protected bool m_isMainCity;

    /// <summary>
    /// 取消遮罩
    /// </summary>
    public bool m_cancleMask;

    /// <summary>
    /// 强制结束指引
    /// </summary>
    protected bool m_forceEnd;


    /// <summary>
    /// Set from the isButton argument of Init.
    /// </summary>
    public bool m_isButton;
    /// <summary>
    /// 是否结束
    /// </summary>
    protected bool m_isEnd;

    /// <summary>
    /// 初始化指引
    /// </summary>
    /// <param name="rgsc"></param>
    /// <param name="guideID"></param>
    public void Init(ResGuideStepCondition rgsc, ResGuideID guideID, bool cancleMask,bool isButton)
    {
        // Loads the parameters through the inherited Init before recording the guide ID and flags,
        // so GetIntParam and GetStringParam work afterwards.
        Init(rgsc);
        m_guideID = guideID;
        m_cancleMask = cancleMask;
        m_isButton = isButton;
    }

    /// <summary>
    /// 执行指引
    /// </summary>
    public virtual void Execute()
    {
        // The base Execute only clears the end flag.
        m_isEnd = false;
    }

    /// <summary>
    /// 完成(需关闭指引界面层等相关数据)
    /// </summary>
    public virtual void End()
    {
        // Marks the step finished; ForceEnd sets a separate flag and leaves this one unchanged.
        m_isEnd = true;
    }

    /// <summary>
    /// 强制结束指引
    /// </summary>
    public virtual void ForceEnd()
    {
        // Sets m_forceEnd only; m_isEnd is not touched here.
        m_forceEnd = true;
    }

    /// <summary>
    /// 设置引导是否在主城
    /// </summary>
    protected virtual void SetIsMainCity()
    {
        // Main-city mode is on when window parameter 3 is juxianzhuang_ui_window, and it governs
        // CheckCanClickMainCityBuilding.
        m_isMainCity = GetEnumParam<TortaDorWindowEnum>(3) == TortaDorWindowEnum.juxianzhuang_ui_window;
    }

    /// <summary>
    /// 设置指引目标界面窗口
    /// </summary>
    protected virtual void SetTargetWindow()
    {
        // A missing suffix in parameter 6 becomes an empty string before the window lookup.
        string suffix = GetStringParam(6);
        if (NullUtil.IsNull(suffix))
            suffix = "";
        m_targetWindow = TortaDorWindowMgr.Instance.GetWindowRoot(GetEnumParam<TortaDorWindowEnum>(3), suffix);
        if (NullUtil.IsNull(m_targetWindow))
            return;

    }

    /// <summary>
    /// 设置指引目标
    /// </summary>
    protected virtual void SetTarget()
    {
        // SetTargetWindow must run first; with no window, m_targetGO keeps its previous value.
        if (NullUtil.IsNull(m_targetWindow))
            return;

        // Special execute IDs get their target button from NewPlayerGuideSys instead of by name.
        if(NewPlayerGuideSys.Instance.IsExecuteIDSpecial(m_ID))
        {
            var trans = NewPlayerGuideSys.Instance.GetSpecialBtn(m_ID, (int)NewGuityingST.Target);
            if (NullUtil.IsNull(trans))
                return;
            m_targetGO = trans.gameObject;
        }
        else
        {
            // The window's own lookup by m_targetName is tried first, then a depth-first search of
            // every descendant.
            var trans = m_targetWindow.GetTrans(m_targetName, true);
            if (NullUtil.IsNull(trans))
            {
                trans = GetTrans(m_targetWindow.transform, m_targetName); //递归查找子对象
                if (NullUtil.IsNull(trans))
                    return;
            }
            m_targetGO = trans.gameObject;
        }
        
    }


    /// <summary>
    /// 递归查找多层子对象
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="transName"></param>
    /// <returns></returns>
    public static Transform GetTrans(Transform trans,string transName)
    {
        // Checks direct children by name first, then recurses into each child in order, returning
        // the first match at any depth or null.
        var tran = trans.FindChild(transName);
        if (!NullUtil.IsNull(tran))
            return tran;
        for (int i = 0;i < trans.childCount; i++)
        {
            tran = GetTrans(trans.GetChild(i),transName);
            if (tran)
                return tran;
        }
        return null;
    }

    /// <summary>
    /// 设置目标点在ui上的位置
    /// </summary>
    /// <param name="uiCam"></param>
    protected virtual void SetTargetUIPos(Camera uiCam)
    {
        if (NullUtil.IsNull(m_targetGO))
            return;
        // Stores the target's world position, which GetTargetrDir later projects to the screen;
        // with no target the previous value stays.
        m_targetUIPos = m_targetGO.transform.position;
    }

    public static Vector3 WorldPosToScreenPos(Vector3 pos, Camera uiCam)
    {
        // Projects through Camera.main into screen space, then back into the world space of uiCam,
        // mapping a scene position onto the UI camera's plane.
        var sPos = Camera.main.WorldToScreenPoint(pos);
        return uiCam.ScreenToWorldPoint(sPos);
    }

    /// <summary>
    /// 获取浮空对象的位置
    /// </summary>
    /// <param name="dir"></param>
    /// <param name="floatTrans"></param>
    /// <returns></returns>
    protected virtual Vector3 GetFloatObjectPos(int dir, Transform floatTrans)
    {
        // Needs m_targetGO set. Dir 2 raises the float object above the target by half of each
        // height, and dir 1 lowers it below; other values keep the target's local position.
        // Example: with a target height of 40, a float height of 20 and dir 2, y moves up by 30.
        var targetBound = GetWidgetMaxBound(m_targetGO.transform);
        var floatBound = GetWidgetMaxBound(floatTrans);
        var floatPos = new Vector2(m_targetGO.transform.localPosition.x, m_targetGO.transform.localPosition.y);
        if (dir == 2)
            floatPos = new Vector2(floatPos.x, floatPos.y + targetBound.y / 2 + floatBound.y / 2);
        else if (dir == 1)
            floatPos = new Vector2(floatPos.x, floatPos.y - targetBound.y / 2 - floatBound.y / 2);
        return new Vector3(floatPos.x, floatPos.y, m_targetGO.transform.localPosition.z);
    }

    /// <summary>
    /// 获取部件最大边界【精确计算】
    /// </summary>
    /// <param name="widget"></param>
    /// <param name="bound"></param>
    protected virtual Vector2 GetWidgetMaxBound(Transform widget, ref Transform trans)
    {
        // Like the overload below, but it also writes into trans each widget, the widgets found
        // under it and then its own UIWidget, for which Vector2Util.MaxBound returns false, so the
        // last such widget wins.
        var widgets = widget.GetComponentsInChildren<UIWidget>();
        var toBound = Vector2.zero;
        foreach (var item in widgets)
        {
            var bound = new Vector2(item.width, item.height);
            if (!Vector2Util.MaxBound(toBound, bound, ref toBound))
            {
                trans = item.transform;
            }
        }
        var self = widget.GetComponent<UIWidget>();
        if (self != null)
        {
            var bound = new Vector2(self.width, self.height);
            if (!Vector2Util.MaxBound(toBound, bound, ref toBound))
            {
                trans = widget;
            }
        }

        return toBound;
    }

    /// <summary>
    /// 获取部件最大边界
    /// </summary>
    /// <param name="widget"></param>
    /// <param name="bound"></param>
    protected virtual Vector2 GetWidgetMaxBound(Transform widget)
    {
        // Folds every UIWidget from GetComponentsInChildren, which in Unity includes the transform
        // itself, into one bound starting from zero; with no widgets the result is (0,0).
        var widgets = widget.GetComponentsInChildren<UIWidget>();
        var toBound = Vector2.zero;
        foreach (var item in widgets)
        {
            var bound = new Vector2(item.width, item.height);
            toBound = Vector2Util.MaxBound(toBound, bound);
        }

        return toBound;
    }

    /// <summary>
    /// 获取目标所在响应矩形
    /// </summary>
    /// <param name="uiCam"></param>
    /// <returns></returns>
    protected virtual int GetTargetrDir()
    {
        // Half the screen size by right shift; for example a width of 1280 gives 640.
        var halfScreenW = TortaDorWindowMgr.Instance.GetScreenWidth() >> 1;
        var halfScreenH = TortaDorWindowMgr.Instance.GetScreenHeight() >> 1;
        var toPos = m_targetUIPos;
        // Returns 0 when the target window has no camera struct, so m_targetWindow must already be
        // set.
        if (NullUtil.IsNull(m_targetWindow.GetCameraStruct()))
            return 0;
        // Unity screen y grows upward, so dir 1 is lower right, 2 lower left, 3 upper left and 4
        // upper right; points on a centre line take the first test that matches.
        toPos = m_targetWindow.GetCameraStruct().m_camera.WorldToScreenPoint(m_targetUIPos);
        var dir = 0;
        if (toPos.x >= halfScreenW && toPos.y <= halfScreenH)
            dir = 1;
        else if (toPos.x <= halfScreenW && toPos.y <= halfScreenH)
            dir = 2;
        else if (toPos.x <= halfScreenW && toPos.y >= halfScreenH)
            dir = 3;
        else if (toPos.x >= halfScreenW && toPos.y >= halfScreenH)
            dir = 4;
        return dir;
    }

    /// <summary>
    /// 获取浮空对象矩形方向
    /// </summary>
    /// <returns></returns>
    protected virtual int GetFloatObjectDir()
    {
        // Lower quadrants 1 and 2 map to 1, and upper quadrants 3 and 4 map to 2. This matches
        // GetFloatObjectPos, where 1 places the float object below the target and 2 above it; 0
        // passes through.
        var targetDir = GetTargetrDir();
        if (targetDir == 1 || targetDir == 2)
            targetDir = 1;
        else if (targetDir == 3 || targetDir == 4)
            targetDir = 2;
        return targetDir;
    }

    /// <summary>
    /// 删除UnityEngine对象
    /// </summary>
    /// <param name="o"></param>
    protected void DestroyObject<T>(ref T o) where T : UnityEngine.Object
    {
        // Destroys the object and clears the caller's reference so later null checks see it as
        // gone; Unity applies Destroy at the end of the frame.
        if (NullUtil.IsNull(o))
            return;
        GameObject.Destroy(o);
        o = default(T);
    }

    /// <summary>
    /// 检查是否可以点击按钮
    /// 明确指引内的指定目标
    /// </summary>
    protected void CheckClickBtnLegal()
    {
      
    }

    /// <summary>
    /// 是否能点击主城建筑
    /// 仅主城指引有效
    /// </summary>
    /// <param name="btn"></param>
    /// <returns></returns>
    public bool CheckCanClickMainCityBuilding(string btn)
    {
        // Outside main-city guides every building button may be clicked.
        if (!m_isMainCity)
            return true;
        // Names no longer than CWindButtonSuffix are rejected.
        if (btn.Length <= ConstDefine.CWindButtonSuffix)
            return false;
        // Keeps the clicked name minus its last CWindButtonSuffix characters and the target name
        // minus one more character, then compares the two prefixes.
        return btn.Remove(btn.Length - ConstDefine.CWindButtonSuffix) == m_targetName.Remove(m_targetName.Length - (ConstDefine.CWindButtonSuffix + 1));
    }

    /// <summary>
    /// 检查是否能执行
    /// </summary>
    /// <returns></returns>
    public virtual bool CheckCanExecute()
    {
        // The base implementation returns true unconditionally.
        return true;
    }

    /// <summary>
    /// 获取UI摄像机
    /// </summary>
    /// <returns></returns>
    public virtual UICamera GetUICamera()
    {
        // The base supplies no UI camera.
        return null;
    }

    /// <summary>
    /// 是否需要添加引导点击事件
    /// </summary>
    /// <returns></returns>
    public bool IsNeedAddItem()
    {
        // A click item is needed when parameter 0 is 1 and string parameters 9 and 10 are both
        // non-empty.
        if (GetIntParam(0) == 1 &&!GetStringParam(9).Equals("") && !GetStringParam(10).Equals(""))        
            return true;            
        return false;
    }
}
