/*
 * Holds one step of a new-player guide: Init loads the step record and builds one execution object
 * plus "begin" and "end" condition lists from the condition table. When the config leaves those
 * lists empty, it builds default conditions from the execution's own parameters. A caller first
 * asks IsExecuteEligible with an incoming event, then CanExecute to check the current scene and
 * UI, then calls Execute. CanEnd tests the same event against the end list before End or ForceEnd.
 * m_isExec and m_isEnd record progress; the trigger-type helpers tell the caller which condition
 * types this step listens for.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewPlayerGuideStep 
{
    private zenrelin.ResGuideID m_guideID;
    /// <summary>
    /// Step-table ID used to load this step's record; not the execution's condition-table ID
    /// returned by GetExecuteID.
    /// </summary>
    private int m_ID;
    public bool m_isExec;
    public bool m_isEnd;

	//条件
	public List<NewPlayerGuideStepCondition> m_begin = new List<NewPlayerGuideStepCondition>();
	//执行
	public NewPlayerGuideStepExecution m_execute = new NewPlayerGuideStepExecution();
	//执行中条件
	public List<NewPlayerGuideStepCondition> m_end = new List<NewPlayerGuideStepCondition>();

    private string m_scene;
    private TortaDorWindowEnum m_window;
    private string m_luaWindowName;
    private string m_uiName;
    private bool m_isBtn;
    /// <summary>
    /// ID in the condition table (it is looked up in ResGuideStepConditionList), not a step ID; 0
    /// marks the first step of a chain.
    /// </summary>
    private int m_preID;
    private ResourceSys m_resSys;
    //取消遮罩 0 显示遮罩 1 不显示遮罩
    private int m_cancleMask;

    /// <summary>
    /// The execution is built before the begin and end lists, because the default conditions read
    /// its parameters 3, 4 and 6. m_cancleMask must be set before that, since the execution's Init
    /// takes it. If the step record is missing, the lists stay empty and m_execute keeps its
    /// default instance.
    /// </summary>
    public void Init(zenrelin.ResGuideID guideID, int id , int preID, bool isBtn, string scene)
    {
        m_guideID = guideID;
        m_ID = id;
        m_isExec = false;
        m_isEnd = false;
        m_resSys = GameRoot.GetGameSystem<ResourceSys>();
        m_preID = preID;
        m_isBtn = isBtn;
        m_scene = scene;

        zenrelin.ResGuideStep step = m_resSys.GetEntry<zenrelin.ResGuideStepList>(m_ID) as zenrelin.ResGuideStep;

        if (NullUtil.IsNull(step))
        {
            return;
        }

        m_cancleMask = step.cancleMask;

        InitNPGTD(ref m_execute, step.execute);
        InitNPGTD(ref m_begin, step.begin, true);
        InitNPGTD(ref m_end, step.end, false);

        // Parameter 3 is the target window, 4 is the UI path inside it and 6 is the Lua window
        // name. CheckUI reads these copies.
        m_window = m_execute.GetEnumParam<TortaDorWindowEnum>(3);
        m_uiName = m_execute.GetStringParam(4);
        m_luaWindowName = m_execute.GetStringParam(6);
    }
    public int GetExecuteID()
    {
        return m_execute.m_ID;
    }

    /// <summary>
    /// Fills a condition list either from a comma-separated list of condition IDs or, when the
    /// config is empty, with one generated default condition. isBegin chooses which default is
    /// used.
    /// </summary>
    private void InitNPGTD(ref List<NewPlayerGuideStepCondition> npgtds, string config, bool isBegin)
    {
        //如果子步骤config为空
        if (NullUtil.IsNull(config) || config.Equals(""))
        {
            // Begin default: the first step waits for its own window to be shown. A later step
            // either waits for a click on the previous step's button or waits for its own window.
            if (isBegin)
            {
                //处理开始步骤
                if (m_preID == 0)
                {
                    //第一步骤
                    NewPlayerGuideStepCondition npgsc = NewPlayerGuideTypeUtil.ToConditionObject(NewPlayerGuideConditionType.UIWindow);
                    npgsc.Init(NewPlayerGuideConditionType.UIWindow, new string[] { "1", m_execute.GetStringParam(3), m_execute.GetStringParam(6) });
                    npgtds.Add(npgsc);
                }
                else
                {
                    //将上步骤的候补条件作为点击条件
                    //否则使用当前执行步骤的窗口条件
                    zenrelin.ResGuideStepCondition preStep = m_resSys.GetEntry<zenrelin.ResGuideStepConditionList>(m_preID) as zenrelin.ResGuideStepCondition;
                    zenrelin.ResGuideStepCondition curStep = m_resSys.GetEntry<zenrelin.ResGuideStepConditionList>(m_execute.m_ID) as zenrelin.ResGuideStepCondition;

                    // Both steps target the same window (params 3 and 6), so the previous step's
                    // button is the trigger. For example, a previous path "Panel/Grid/btnOK"
                    // yields the button name "btnOK".
                    if (preStep.param[3] == curStep.param[3] &&
                        preStep.param[6] == curStep.param[6])
                    {
                        NewPlayerGuideStepCondition npgsc = NewPlayerGuideTypeUtil.ToConditionObject(NewPlayerGuideConditionType.ClickButton);
                        string[] uiNames = preStep.param[4].Split(new char[] { '/' });
                        string btnName = uiNames[uiNames.Length - 1];
                        npgsc.Init(NewPlayerGuideConditionType.ClickButton, new string[] { btnName, preStep.param[3], preStep.param[6] });
                        npgtds.Add(npgsc);
                    }
                    else
                    {
                        NewPlayerGuideStepCondition npgsc = NewPlayerGuideTypeUtil.ToConditionObject(NewPlayerGuideConditionType.UIWindow);
                        npgsc.Init(NewPlayerGuideConditionType.UIWindow, new string[] { "1", curStep.param[3], curStep.param[6] });
                        npgtds.Add(npgsc);
                    }
                }
            }
            else
            {
                //添加自己的执行完毕条件 主要针对执行完毕强制关闭界面
                NewPlayerGuideStepCondition npgsc = NewPlayerGuideTypeUtil.ToConditionObject(NewPlayerGuideConditionType.ClickButton);
                // End default: the step ends on a click of its own highlighted button, taken from
                // the last segment of execute param 4. m_circle is carried into event data by
                // IsEligible.
                string[] uiNames = m_execute.GetStringParam(4).Split(new char[] { '/' });
                string btnName = uiNames[uiNames.Length - 1];
                npgsc.Init(NewPlayerGuideConditionType.ClickButton, new string[] { btnName, m_execute.GetStringParam(3), m_execute.GetStringParam(6) });
                npgsc.m_circle = true;
                npgtds.Add(npgsc);
            }
        }
        else
        {
            // For a config such as "101,102" each ID becomes one condition, kept in config order.
            // Entries that do not parse as integers, or that have no table row, are skipped
            // silently.
            string[] ids = config.Split(new char[] { ',' });

            foreach (string str in ids)
            {
                int id = 0;
                if (int.TryParse(str, out id))
                {
                    zenrelin.ResGuideStepCondition step = m_resSys.GetEntry<zenrelin.ResGuideStepConditionList>(id) as zenrelin.ResGuideStepCondition;
                    if (NullUtil.IsNull(step))
                    {
                        continue;
                    }

                    NewPlayerGuideStepCondition npgsc = NewPlayerGuideTypeUtil.ToConditionObject(step.type);
                    npgsc.Init(step);
                    npgtds.Add(npgsc);
                }
            }
        }
    }

    /// <summary>
    /// Replaces the default execution with a type-specific one built from a single condition ID.
    /// int.Parse throws if the config is not a plain integer. A cancel-mask value of 0 is passed as
    /// true.
    /// </summary>
    private void InitNPGTD(ref NewPlayerGuideStepExecution  npgtd, string config)
    {
        if (NullUtil.IsNull(config) || config.Equals(""))
        {
            return;
        }

        int id = int.Parse(config);

        zenrelin.ResGuideStepCondition step = m_resSys.GetEntry<zenrelin.ResGuideStepConditionList>(id) as zenrelin.ResGuideStepCondition;

        if (NullUtil.IsNull(step))
        {
            return;
        }

        npgtd = NewPlayerGuideTypeUtil.ToExecutionObject(step.type);

        npgtd.Init(step, m_guideID,m_cancleMask == 0?true:false, m_isBtn);
    }

    /// <summary>
    /// Returns Skip when the execution reports it cannot run. It returns TypeError when no begin
    /// condition has the event's type. Otherwise every begin condition must pass, not just the
    /// matching one.
    /// </summary>
    public NewPlayerGuideCheckResult IsExecuteEligible(ref NewPlayerGuideStepConditionData npgtd)
    {
        NewPlayerGuideCheckResult result;

        if (m_execute.CheckCanExecute())
        {
            result = CanCheckEligible(m_begin, npgtd);
            if (result != NewPlayerGuideCheckResult.Success)
            {
                return result;
            }

            result = IsExecuteEligible(m_begin, ref npgtd);

            if (result != NewPlayerGuideCheckResult.Success)
            {
                return result;
            }
        }
        else
        {
            return NewPlayerGuideCheckResult.Skip;
        }
        return result;
    }

    /// <summary>
    /// 外部调用执行
    /// 检查当前是否允许执行
    /// </summary>
    public NewPlayerGuideCheckResult CanExecute(ref NewPlayerGuideStepConditionData npgtd)
    {
        // The scene is checked before the UI, so a wrong scene reports SceneError even when the
        // window is also wrong.
        NewPlayerGuideCheckResult result = CheckScene();
        if (result != NewPlayerGuideCheckResult.Success)
        {
            return result;
        }
        result = CheckUI();

        return result;
    }

    public void Execute()
    {
        // m_isExec is set before the execution runs, then the guide group's sound is played.
        m_isExec = true;
        m_execute.Execute();

        PlaySound();
    }

    public int CanEnd(ref NewPlayerGuideStepConditionData npgtd)
    {
        return IsEndEligible(m_end, ref npgtd);
    }

    public void End()
    {
        m_execute.End();
        m_isEnd = true;
    }

    /// <summary>
    /// Returns exactly what IsEligible returns on the begin list.
    /// </summary>
    private  NewPlayerGuideCheckResult IsExecuteEligible(List<NewPlayerGuideStepCondition> npgscs, ref NewPlayerGuideStepConditionData npgtd)
    {
        NewPlayerGuideCheckResult result = IsEligible(npgscs, ref npgtd);
        if (result != NewPlayerGuideCheckResult.Success)
        {
            return result;
        }
        return NewPlayerGuideCheckResult.Success;
    }

    private int IsEndEligible(List<NewPlayerGuideStepCondition> npgscs, ref NewPlayerGuideStepConditionData npgtd)
    {
        int result;
        // Bitwise OR of the two result codes. Both operands are always evaluated, so IsEligible
        // runs and may copy m_circle even when the type check fails. Callers compare the combined
        // int rather than a single enum value.
        result = (int)CanCheckEligible(npgscs, npgtd)
                | (int)IsEligible(npgscs, ref npgtd);
        return result;
    }

    /// <summary>
    /// All conditions must pass, and an empty list gives Success. For each passing condition whose
    /// type equals the event's type, its m_circle is written into the event data; the last such
    /// match wins.
    /// </summary>
    public NewPlayerGuideCheckResult IsEligible(List<NewPlayerGuideStepCondition> npgscs, ref NewPlayerGuideStepConditionData npgtd)
    {
        for (int i = 0; i < npgscs.Count; i++)
        {
            if (!npgscs[i].IsEligible(npgtd))
            {
                return NewPlayerGuideCheckResult.Ineligible;
            }
            else
            {
                if (npgtd.m_type == npgscs[i].m_type)
                {
                    npgtd.m_circle = npgscs[i].m_circle;
                }
            }
        }

        return NewPlayerGuideCheckResult.Success;
    }

    public NewPlayerGuideCheckResult CheckScene()
    {
        JalvoLiaStateType curType = GameRoot.Instance.GetCurStateType();

        // m_scene lists state numbers, e.g. "2,5": Success if the current state cast to int is 2
        // or 5. Unparseable entries are ignored.
        string[] sceneids = m_scene.Split(new char[] { ','});

        for (int i = 0; i < sceneids.Length; i++)
        {
            int sceneid = 0;
            if (int.TryParse(sceneids[i], out sceneid))
            {
                if (sceneid == (int)curType)
                {
                    return NewPlayerGuideCheckResult.Success;
                }
            }
        }

        return NewPlayerGuideCheckResult.SceneError;
    }

    private NewPlayerGuideCheckResult CheckUI()
    {
        // A step with no target window needs no UI check.
        if (m_window == TortaDorWindowEnum.None)
        {
            return NewPlayerGuideCheckResult.Success;
        }

        // These execution IDs bypass all window and widget checks below.
        if (m_execute.m_ID == 47212
            || m_execute.m_ID == 55211
            || m_execute.m_ID == 74203
            || m_execute.m_ID == 74205
            || m_execute.m_ID == 42208
            || m_execute.m_ID == 53206
            || m_execute.m_ID == 77204
            || m_execute.m_ID == 21115
            || m_execute.m_ID == 42211
            || m_execute.m_ID == 43207
            || m_execute.m_ID == 43202
            || m_execute.m_ID == 56209
            || m_execute.m_ID == 23212
            || m_execute.m_ID == 21208
            || m_execute.m_ID == 104006
            || m_execute.m_ID == 250040
            || m_execute.m_ID == 16214
            )
        {
            return NewPlayerGuideCheckResult.Success;
        }

        bool mainWinOpen = false;
        bool mainNoOpen = false;
        WindowRoot winRoot = null;

        //新手活动
        if (m_luaWindowName.Equals("activity_base_ui_window"))
        {
            WindowRoot root = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.luaWindow, "activity_base_ui_window");
            if (root.m_open)
            {
                winRoot = root;
            }
        }
        else
        {
            winRoot = TortaDorWindowMgr.Instance.GetCurWindowRoot(ref mainWinOpen, ref mainNoOpen);
        }

        // The Lua main window is judged only by the open flag reported by GetCurWindowRoot, not by
        // locating the widget.
        if (m_window == TortaDorWindowEnum.luaWindow && m_luaWindowName == "main_ui_window")
        {
            if (mainWinOpen)
            {
                return NewPlayerGuideCheckResult.Success;
            }
            else
            {
                return NewPlayerGuideCheckResult.WindowError;
            }
        }

        bool isOtherWindow = true;

        // The step's window must be the current one. As an exception, a chat-window step is also
        // accepted while the juxianzhuang window is current, and the widget is then searched under
        // the chat window's root.
        if( ! NullUtil.IsNull(winRoot)
            && winRoot.m_currentWindowEnum == m_window)
        {
            isOtherWindow = false;
        }
        else if(m_window == TortaDorWindowEnum.main_chat_ui_window
                && !NullUtil.IsNull(winRoot)
                && winRoot.m_currentWindowEnum == TortaDorWindowEnum.juxianzhuang_ui_window)
        {
            isOtherWindow = false;
            winRoot = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.main_chat_ui_window, "");
        }

        if (!isOtherWindow)
        {
            Transform trans = null;

            //如果执行ID为特殊ID
            if (NewPlayerGuideSys.Instance.IsExecuteIDSpecial(m_execute.m_ID))
            {
                trans = NewPlayerGuideSys.Instance.GetSpecialBtn(m_execute.m_ID, 1);
            }
            else
            {
                trans = NewPlayerGuideStepExecution.GetTrans(winRoot.transform, m_uiName);
            }

            if (NullUtil.IsNull(trans))
            {
                return NewPlayerGuideCheckResult.UIError;
            }

            // An inactive target normally fails, but a select/unSelect toggle passes if its
            // counterpart is active.
            if (!NGUITools.GetActive(trans.gameObject))
            {
                //国之策略界面需要特殊处理
                if(m_uiName.Contains("select"))
                {
                    string[] str = m_uiName.Split(new char[] { '/' });

                    str[str.Length - 1] = "unSelect";

                    string uiname = "";

                    for (int i = 0; i < str.Length; i++)
                    {
                        if (i != str.Length - 1)
                        {
                            uiname = TortaDorString.LinkString(uiname, str[i], "/");
                        }
                        else
                        {
                            uiname = TortaDorString.LinkString(uiname, str[i]);
                        }
                    }


                    Transform tempTransform = NewPlayerGuideStepExecution.GetTrans(winRoot.transform, uiname);
                    if (tempTransform != null && NGUITools.GetActive(tempTransform.gameObject))
                    {
                        return NewPlayerGuideCheckResult.Success;
                    }
                }
                else if(m_uiName.Contains("unSelect"))
                {
                    string[] str = m_uiName.Split(new char[] { '/' });

                    str[str.Length - 1] = "select";

                    string uiname = "";

                    for (int i = 0; i < str.Length; i++)
                    {
                        if (i != str.Length - 1)
                        {
                            uiname = TortaDorString.LinkString(uiname, str[i], "/");
                        }
                        else
                        {
                            uiname = TortaDorString.LinkString(uiname, str[i]);
                        }
                    }


                    Transform tempTransform = NewPlayerGuideStepExecution.GetTrans(winRoot.transform, uiname);
                    if (tempTransform != null && NGUITools.GetActive(tempTransform.gameObject))
                    {
                        return NewPlayerGuideCheckResult.Success;
                    }

                }


                //处理心中有我和英气逼人和神兵天降的遮罩
                if (trans.name.Equals("OneKeyStrong") || trans.name.Equals("item_0") || trans.name.Equals("useWing") || trans.name.Equals("Item0"))
                {
                    return NewPlayerGuideCheckResult.Success;
                }

                return NewPlayerGuideCheckResult.UIError;
            }
            else
            {
                // A button step also needs an enabled Collider on the widget or a child. The
                // listed names are exempt from that requirement.
                if (m_isBtn)
                {
                    if (NullUtil.IsNull(trans.GetComponentInChildren<Collider>())
                        || !trans.GetComponentInChildren<Collider>().enabled)
                    {
                        if (!trans.name.Equals("OneKeyStrong") && !trans.name.Equals("item_0") && !trans.name.Equals("Item0"))
                        {
                            return NewPlayerGuideCheckResult.UIError;
                        }
                    }

                    return NewPlayerGuideCheckResult.Success;
                }
                else
                {
                    return NewPlayerGuideCheckResult.Success;
                }
            }
        }
        else
        {
            return NewPlayerGuideCheckResult.WindowError;
        }
    }

    /// <summary>
    /// Tells whether any condition in the list listens for the event's type; it does not evaluate
    /// the conditions.
    /// </summary>
    private NewPlayerGuideCheckResult CanCheckEligible(List<NewPlayerGuideStepCondition> npgscs, NewPlayerGuideStepConditionData npgtd)
    {
        for (int i = 0; i < npgscs.Count; i++)
        {
            if (npgscs[i].m_type == npgtd.m_type)
            {
                return NewPlayerGuideCheckResult.Success;
            }
        }

        return NewPlayerGuideCheckResult.TypeError;
    }

    /// <summary>
    /// True if the type appears in either the begin or the end list.
    /// </summary>
    public bool IsNeedTrigger(NewPlayerGuideConditionType npgct)
    {
        for (int i = 0; i < m_begin.Count; i++)
        {
            if (m_begin[i].m_type == npgct)
            {
                return true;
            }
        }

        for (int i = 0; i < m_end.Count; i++)
        {
            if (m_end[i].m_type == npgct)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Adds each begin-condition type to the caller's set once; existing entries are left as they
    /// are.
    /// </summary>
    public void AddBeginNeedTriggerType(ref HashSet<NewPlayerGuideConditionType> types)
    {
        for (int i = 0; i < m_begin.Count; i++)
        {
            if (!types.Contains(m_begin[i].m_type))
            {
                types.Add(m_begin[i].m_type);
            }
        }
    }

    /// <summary>
    /// Same as the begin version, for the end list.
    /// </summary>
    public void AddEndNeedTriggerType(ref HashSet<NewPlayerGuideConditionType> types)
    {
        for (int i = 0; i < m_end.Count; i++)
        {
            if (!types.Contains(m_end[i].m_type))
            {
                types.Add(m_end[i].m_type);
            }
        }
    }

    //增加
    public void AddNeedTriggerType(ref HashSet<NewPlayerGuideConditionType> types)
    {
        for (int i = 0; i < m_begin.Count; i++)
        {
            if (!types.Contains(m_begin[i].m_type))
            {
                types.Add(m_begin[i].m_type);
            }
        }

        for (int i = 0; i < m_end.Count; i++)
        {
            if (!types.Contains(m_end[i].m_type))
            {
                types.Add(m_end[i].m_type);
            }
        }
    }

    /// <summary>
    /// Unlike End, the flag is set before the execution is told to stop.
    /// </summary>
    public void ForceEnd()
    {
        m_isEnd = true;
        m_execute.ForceEnd();
    }


    public bool CheckCanClickMainCityBuilding(string btn)
    {
        // With no execution object, clicks on main-city buildings are allowed.
        if (NullUtil.IsNull(m_execute))
        {
            return true;
        }
        return m_execute.CheckCanClickMainCityBuilding(btn);
    }

    public UICamera GetUICamera()
    {
        if (!NullUtil.IsNull(m_execute))
        {
            return m_execute.GetUICamera();
        }

        return null;
    }

    /// <summary>
    /// Delegates directly to the execution object without a null check.
    /// </summary>
    public bool IsNeedAddItem()
    {
        return m_execute.IsNeedAddItem();
    }

    /// <summary>
    /// 获取新手组
    /// </summary>
    public zenrelin.ResGuideID GetGuideID()
    {
        return m_guideID;
    }

    /// <summary>
    /// 获取本条step的ID；不是执行ID
    /// </summary>
    public int GetStepID()
    {
        return m_ID;
    }

    /// <summary>
    /// Looks up the guide group by m_guideID through ResourceSys.Instance rather than m_resSys. It
    /// does nothing when the row is missing or its sound is empty.
    /// </summary>
    void PlaySound()
    {
        zenrelin.ResGuide res = ResourceSys.Instance.GetEntry<zenrelin.ResGuideList>(m_guideID) as zenrelin.ResGuide;
        if (null == res || string.IsNullOrEmpty(res.sound))
        {
            return;
        }
        SoundManager.instance.PlayGuideSound(res.sound);
    }
}
