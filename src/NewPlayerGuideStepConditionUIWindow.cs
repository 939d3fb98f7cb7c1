using UnityEngine;
/// <summary>  
/// UIWindow
/// </summary>
public class NewPlayerGuideStepConditionUIWindow : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam(npgtd);
    }

    protected bool CheckParam(NewPlayerGuideStepConditionData npgtd)
    {
        var winEnum = GetEnumParam<TortaDorWindowEnum>(1);
        // A window of NONE places no condition on the UI.
        if (winEnum == TortaDorWindowEnum.None)
            return true;
        // Mode 1 needs the current top window to match enum, script name and be open; mode 2 needs
        // the named window to exist and be closed.
        if (GetIntParam(0) == 1)
        {
            var bTransparent = false;
            var bHideOtherWindow = false;
            var windowRoot = TortaDorWindowMgr.Instance.GetCurWindowRoot(ref bTransparent, ref bHideOtherWindow);
            if (NullUtil.IsNull(windowRoot))
                return false;
            return !NullUtil.IsNull(windowRoot) && winEnum == windowRoot.m_currentWindowEnum &&
                windowRoot.m_luaWindowName.Equals(GetStringParam(2)) && windowRoot.m_open; ;
        }
        else if (GetIntParam(0) == 2)
        {
            var luaName = GetStringParam(2);
            var winRoot = TortaDorWindowMgr.Instance.GetWindowRoot(winEnum, luaName);
            if (NullUtil.IsNull(winRoot))
                return false;
            return !winRoot.m_open;
        }
        return false;
    }
}
