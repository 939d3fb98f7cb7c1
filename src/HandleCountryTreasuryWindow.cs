/*
 * Runs the country treasury window with two tabs: a paged log of treasury income and spending, and
 * a salary tab where the holder of CountryJob.Officer1 sets a percentage for each job holder and
 * pays it out. InitWindow stores the tab state, and InitWindowDetail opens that tab; each tab asks
 * CCountrySys for data and draws the result in its own lazily built TortaDorScollView in a
 * callback. On the salary tab, m_countryJobSalaryDic holds one SalaryData row per filled job, and
 * m_distributedSalary holds the sum of their percentages. The press and release handlers, the hold
 * coroutine and OnChangeSalaryClick edit both of these and must keep them in step. UpdatePerSecond
 * counts down the payout cooldown that RefreshSalaryWindow starts.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class HandleCountryTreasuryWindow : WindowRoot
{
    /// <summary>
    /// Holds the state of one salary row: the percentage, the row's "proportion" transform, the job
    /// holder's info, and the gray state currently shown on its plus and subtract buttons.
    /// </summary>
    private class SalaryData
    {
        public int salary = 0;
        /// <summary>
        /// Set in SetSalaryItem when the row is drawn, and null before that. OnChangeSalaryClick
        /// writes the label here, and SetSalaryItemBtn finds "plus" and "subtract" under it.
        /// </summary>
        public Transform salaryTrans = null;

        public CountryJobInfo jobInfo = null;
        /// <summary>
        /// These flags cache what SetGray last applied, so SetSalaryItemBtn calls SetGray only when
        /// the state actually changes.
        /// </summary>
        public bool addGray = false;
        public bool subGray = false;
    }

    /// <summary>
    /// State 0 opens the log tab and state 1 opens the salary tab; any other value shows only the
    /// treasury total.
    /// </summary>
    private int m_state = 0;
    /// <summary>
    /// These are per-row limits in percent; the sum over all rows is capped at 100 separately.
    /// </summary>
    private const int m_minSalary = 5;
    private const int m_maxSalary = 50;

    /// <summary>
    /// After SortByValue, GetValue(i) is the i-th row of the salary scroll view, and that row's
    /// "item_i" name is parsed back to this index.
    /// </summary>
    private TortaDorDictionary<CountryJob, SalaryData> m_countryJobSalaryDic = new TortaDorDictionary<CountryJob, SalaryData>();

    /// <summary>
    /// Recomputed from every row on each salary refresh, then kept current by OnChangeSalaryClick
    /// as rows change.
    /// </summary>
    private int m_distributedSalary = 0;
    private int m_distributeSalaryCD = 0;
    /// <summary>
    /// The value -1 means no countdown is running, and UpdatePerSecond skips it.
    /// </summary>
    private int m_distributeLeftTime = -1;

    private Transform m_logRoot = null;
    private Transform m_salaryRoot = null;
    
    private Transform m_treasuryNum = null;

    private Transform m_distributeBtn = null;
    private Transform m_distributeCD = null;

    private Transform m_treasuryRule = null;
    
    /// <summary>
    /// Lets a click on the tab already shown be ignored, and tells the payout callback whether the
    /// salary tab is still visible.
    /// </summary>
    private string m_selectMenu = "";
    private List<Transform> m_menuBtns = new List<Transform>();

    /// <summary>
    /// Keeps the last list received when a later log callback hands back null.
    /// </summary>
    private List<CountryTreasuryLogData> m_logData = null;
    private bool m_hasMoreLog = false;

    /// <summary>
    /// A non-null value blocks a second hold coroutine until release or until the coroutine ends on
    /// its own.
    /// </summary>
    private Coroutine m_changeSalaryCo = null;

    #region ScrollView
    private Transform m_logScrollViewRoot = null;
    private Transform m_logScrollVewItem = null;
    private Transform m_logMoreItem = null;
    private TortaDorScollView m_logScrollView = null;
    private List<CScrollConstruct> m_logScrollViewCSList = null;
    /// <summary>
    /// The log constructs are added in a fixed order so that index 0 is the log row and index 1 is
    /// the "more" row, matching the type ids passed in CScrollGet.
    /// </summary>
    private Vector3 m_logItemScale = new Vector3(774, 48, 0);
    private Vector3 m_logMoreItemScale = new Vector3(774, 48, 0);

    private Transform m_salaryScrollViewRoot = null;
    private Transform m_salaryScrollViewItem = null;
    private TortaDorScollView m_salaryScrollView = null;
    private List<CScrollConstruct> m_salaryScrollViewCSList = null;
    private Vector3 m_salaryItemScale = new Vector3(774, 42, 0);
    #endregion

    /// <summary>
    /// The content is filled only on open; closing goes through InitWindow(false) from the click
    /// handler.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            m_state = state;
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Caches every transform once and keeps the row templates inactive; these templates are
        // later handed to CScrollConstruct for the scroll views.
        m_logRoot = GetTrans("log_window");
        m_logScrollViewRoot = GetTrans(m_logRoot, "log_scroll_view_root");
        m_logScrollVewItem = GetTrans(m_logRoot, "logItem");
        m_logMoreItem = GetTrans(m_logRoot, "logItemMore");
        SetActive(m_logScrollVewItem, false);
        SetActive(m_logMoreItem, false);

        m_salaryRoot = GetTrans("salary_window");
        m_salaryScrollViewRoot = GetTrans(m_salaryRoot, "salary_scroll_view_root");
        m_salaryScrollViewItem = GetTrans(m_salaryRoot, "salaryItem");

        SetActive(m_salaryScrollViewItem, false);

        m_distributeBtn = GetTrans(m_salaryRoot, "fafang");
        m_distributeCD = GetTrans(m_salaryRoot, "time");
        
        m_treasuryRule = GetTrans(m_salaryRoot, "ruleLabel");
        m_treasuryNum = GetTrans(GetTrans("residue"), "labelResidue");
        m_menuBtns.Clear();
        Transform menuTrans = GetTrans("menu");
        // Menu children are kept in hierarchy order; SetMenuBtn matches their names against "log"
        // and "salary".
        for (int i = 0, imax = menuTrans.childCount; i < imax; ++i)
        {
            m_menuBtns.Add(menuTrans.GetChild(i));
        }

        // The value is in seconds: it is compared with the difference of two TimerSys times and
        // counted down once per second.
        m_distributeSalaryCD = (int)ConstantsData.GetValue(501546);//发放工资CD

        SetLabel(m_treasuryRule, TextData.GetText(2000498));
    }
    // 清理界面
    protected override void ClearMemory()
    {
        m_logData = null;
        // Coroutines are stopped before the rows are cleared, so a held button cannot edit removed
        // data; the handle is reset so the next press can start a new one.
        StopAllCoroutines();
        m_changeSalaryCo = null;
        if (m_logScrollView != null)
        {
            m_logScrollView.ClearAndDestoryFromMemory();
        }

        if (m_salaryScrollView != null)
        {
            m_salaryScrollView.ClearAndDestoryFromMemory();
        }

        // An empty dictionary makes the next salary refresh build new rows, so each percentage is
        // reloaded from the last reward info or the minimum.
        m_countryJobSalaryDic.Clear();
        m_logData = null;
        base.ClearMemory();
    }

    private void InitWindowDetail()
    {
        // The treasury total is shown whichever tab opens.
        SetLabel(m_treasuryNum, (CCountrySys.Instance.GetTresury()).ToString());

        if (m_state == 0)
        {
            RefreshLogWindow();
            return;
        }
        else if (m_state == 1)
        {
            // The salary tab needs the last payout amounts first, so it is drawn only in the
            // callback.
            CCountrySys.Instance.GetLastTreasuryRewardInfo(RefreshSalaryWindow);
            return;
        }
    }


    private void RefreshLogWindow(bool bNextPage = false)
    {
        SetActive(m_logRoot, true);
        SetActive(m_salaryRoot, false);
        SetMenuBtn("log");
        // Stops the cooldown countdown while the log tab is shown; RefreshSalaryWindow recomputes
        // it from the clock when the salary tab returns.
        m_distributeLeftTime = -1;
        // With bNextPage true the next page is requested. The callback can arrive after the window
        // closes, which is why it checks m_open first.
        CCountrySys.Instance.DelayGetCountryTreasuryLog(delegate (List<CountryTreasuryLogData> logData, bool hasMore)
        {
            if (!m_open) return;
            //国库记录
            if (logData != null)
            {
                m_logData = logData;
            }

            // If no list has ever arrived, nothing is drawn.
            if (m_logData == null) return;
            m_hasMoreLog = hasMore;
            InitLogScrollView();

            List<CScrollGet> csGetList = new List<CScrollGet>();
            // Adds one type-0 row per log entry, filled by SetLogItem. A single type-1 "more" row
            // is appended only while more pages exist; the "logMore" click reloads with bNextPage
            // true.
            csGetList.Add(new CScrollGet(0, m_logData.Count, SetLogItem));
            if (m_hasMoreLog)
            {
                csGetList.Add(new CScrollGet(1, 1));
            }

            //创建滑动组件
            m_logScrollView.GetScrollView(csGetList);
        }, bNextPage);
    }

    private void InitLogScrollView()
    {
        // The scroll view is built once and reused; the construct list is filled only while it is
        // empty.
        if (m_logScrollView == null)
        {
            if (m_logScrollViewCSList == null)
            {
                m_logScrollViewCSList = new List<CScrollConstruct>();
            }
            if (m_logScrollViewCSList.Count <= 0)
            {
                //物品滑动组件构建
                m_logScrollViewCSList.Add(new CScrollConstruct(m_logScrollVewItem.gameObject,
                    m_logItemScale));
                m_logScrollViewCSList.Add(new CScrollConstruct(m_logMoreItem.gameObject,
                    m_logMoreItemScale));
            }

            m_logScrollView = new TortaDorScollView(m_logScrollViewRoot, m_logScrollViewCSList);
        }

    }

    private void SetLogItem(Transform trans, int index)
    {
        // Indexes past the current list are ignored.
        if (index >= m_logData.Count)
        {
            return;
        }
        Transform timeTrans = GetTrans(trans, "time");
        Transform incidentTrans = GetTrans(trans, "incident");
        Transform detailTrans = GetTrans(trans, "detail");
        Transform bgTrans = GetTrans(trans, "bg");

        CountryTreasuryLogData logData = m_logData[index];

        // Only even rows show their background, which gives alternating stripes.
        SetActive(bgTrans, index % 2 == 0);
        SetLabel(timeTrans, logData.timeStr);
        SetLabel(incidentTrans, logData.sourceStr);
        // Zero and positive amounts are shown as-is; negative ones get a color tag prefixed to the
        // number.
        if (logData.treasury >= 0)
        {
            SetLabel(detailTrans, logData.treasury);
        }
        else
        {
            SetLabel(detailTrans, "[f82b2b]" + logData.treasury);
        }
    }

    /// <summary>
    /// Called back with the last payout per role; null is treated as an empty list, so every new
    /// row then falls back to the minimum percentage.
    /// </summary>
    private void RefreshSalaryWindow(List<tortador.RoleRewardInfo> lastSendInfo)
    {
        if (!m_open)
        {
            return;
        }

        if (lastSendInfo == null)
        {
            lastSendInfo = new List<tortador.RoleRewardInfo>();
        }
        SetActive(m_logRoot, false);
        SetActive(m_salaryRoot, true);
        SetMenuBtn("salary");

        // Counts seconds since the last payout. Example: with a cooldown of 3600 and 600 elapsed,
        // 3000 seconds remain, the countdown label shows, and the button is grayed.
        int haveTime = TimerSys.Instance.GetCurrentDateTime() - CCountrySys.Instance.m_lastTreasuryTime;
        if (haveTime < m_distributeSalaryCD)
        {
            m_distributeLeftTime = m_distributeSalaryCD - haveTime;
            SetActive(m_distributeCD, true);
            SetLabel(m_distributeCD, TortaDorTools.GetTimeStrHourMinSec(m_distributeLeftTime));
            SetGray(m_distributeBtn, true, true);
        }
        else
        {
            m_distributeLeftTime = -1;
            SetActive(m_distributeCD, false);
            // Once the cooldown is over, the button stays gray for anyone not holding Officer1.
            SetGray(m_distributeBtn, CCountrySys.Instance.GetJob(CAccMgr.Instance.RID) != (int)CountryJob.Officer1);
        }
        CountryJob job = CountryJob.Officer1;

        // When there are fewer job infos than rows, every row is rebuilt, which also resets each
        // edited percentage.
        if (CCountrySys.Instance.CountryJobInfos.Count < m_countryJobSalaryDic.Count)
        {
            m_countryJobSalaryDic.Clear();
        }
        // Walks each job value from Officer1 up to Max, adding a row for each filled job and
        // dropping rows for jobs now empty.
        for (job = CountryJob.Officer1; job < CountryJob.Max; ++job)
        {
            int jobId = (int)job;
            if (CCountrySys.Instance.CheckHasJob(jobId))
            {
                SalaryData salaryData = null;
                if (!m_countryJobSalaryDic.TryGetValue(job, out salaryData))
                {
                    salaryData = new SalaryData();
                    m_countryJobSalaryDic.Add(job, salaryData);
                }

                // The percentage is reset only when Find returns a different info object than
                // before; otherwise an edited value survives the refresh. A new holder paid 20
                // last time starts at 20, and one with no record starts at 5.
                var oldInfo = salaryData.jobInfo;
                salaryData.jobInfo = CCountrySys.Instance.CountryJobInfos.Find(x => { return x.job == jobId; });
                if (salaryData.jobInfo == null)
                {
                    // A job reported as held but missing from the info list loses its row.
                    m_countryJobSalaryDic.Remove(job);
                }
                else if (oldInfo != salaryData.jobInfo)
                {
                    var info = lastSendInfo.Find(x => { return x.rid == salaryData.jobInfo.rid; });
                    if (info != null)
                    {
                        salaryData.salary = info.num;
                    }
                    else
                    {
                        salaryData.salary = m_minSalary;
                    }
                }
            }
            else if (m_countryJobSalaryDic.ContainsKey(job))
            {
                m_countryJobSalaryDic.Remove(job);
            }
        }

        // Sorting by job id fixes the row order that SetSalaryItem and the "item_N" parsing rely
        // on.
        m_countryJobSalaryDic.SortByValue(delegate (SalaryData leftVal, SalaryData rightVal)
        {
            return leftVal.jobInfo.job - rightVal.jobInfo.job;
        });

        // Example: rows at 20, 5 and 30 give a total of 55, so plus buttons stay enabled until the
        // total reaches 100.
        m_distributedSalary = 0;
        for (int i = 0, imax = m_countryJobSalaryDic.Count; i < imax; ++i)
        {
            m_distributedSalary += m_countryJobSalaryDic.GetValue(i).salary;
        }

        InitSalaryScrollView();

        List<CScrollGet> csGetList = new List<CScrollGet>();
        csGetList.Add(new CScrollGet(0, m_countryJobSalaryDic.Count, SetSalaryItem));

        m_salaryScrollView.GetScrollView(csGetList);
    }

    private void InitSalaryScrollView()
    {
        if (m_salaryScrollView == null)
        {
            if (m_salaryScrollViewCSList == null)
            {
                m_salaryScrollViewCSList = new List<CScrollConstruct>();
            }
            if(m_salaryScrollViewCSList.Count <= 0)
            {
                // 物品滑动组件构建
                m_salaryScrollViewCSList.Add(new CScrollConstruct(m_salaryScrollViewItem.gameObject,
                    m_salaryItemScale));
            }
            
            // 创建滑动组件
            m_salaryScrollView = new TortaDorScollView(m_salaryScrollViewRoot, m_salaryScrollViewCSList);
        }

    }

    private void SetSalaryItem(Transform trans, int index)
    {
        SalaryData data = m_countryJobSalaryDic.GetValue(index);
        if (data == null)
        {
            return;
        }

        // The row is renamed so QuicklyAddMemberSalary can recover the index from the plus or
        // minus button's grandparent.
        trans.name = "item_" + index;
        Transform posTrans = GetTrans(trans, "position");
        Transform vipTrans = GetTrans(trans, "vip");
        Transform nameTrans = GetTrans(trans, "name");
        Transform genderTrans = GetTrans(trans, "gender");
        Transform numfTrans = GetTrans(trans, "shadi");
        Transform propClickTrans = GetTrans(trans, "proportion");

        SetActive(GetTrans(trans, "bg"), index % 2 == 0);
        // The proportion transform is stored so later edits can update this row's label and
        // buttons without redrawing the list.
        data.salaryTrans = propClickTrans;


        SetLabel(posTrans, CCountrySys.Instance.m_countryJobData[data.jobInfo.job].m_name);
        SetLabel(nameTrans, data.jobInfo.name);
        SetLabel(numfTrans, data.jobInfo.kill_role);
        SetLabel(propClickTrans, TortaDorString.LinkString(data.salary, '%'));
        SetVipTrans(vipTrans, data.jobInfo.vip);

        // The gender icon is set only when the avatar entry is found.
        var avatarData = (ResAvatar)ResourceSys.Instance.GetEntry<ResAvatarList>(data.jobInfo.avatar);
        if (avatarData != null)
        {
            SetGender(genderTrans, avatarData.sex);
        }

        SetSalaryItemBtn(data);
    }

    /// <summary>
    /// Non-Officer1 players get both buttons grayed. Otherwise subtract grays at or below 5, and
    /// plus grays when the row is at 50 or the total is 100 or more.
    /// </summary>
    private void SetSalaryItemBtn(SalaryData data)
    {
        if (CCountrySys.Instance.GetJob(CAccMgr.Instance.RID) != (int)CountryJob.Officer1)
        {
            data.subGray = true;
            SetGray(GetTrans(data.salaryTrans, "subtract"), true, true);
            data.addGray = true;
            SetGray(GetTrans(data.salaryTrans, "plus"), true, true);
            return;
        }

        if (data.salary <= m_minSalary)
        {
            if (!data.subGray)
            {
                data.subGray = true;
                SetGray(GetTrans(data.salaryTrans, "subtract"), true, true);
            }
        }
        else
        {
            if (data.subGray)
            {
                data.subGray = false;
                SetGray(GetTrans(data.salaryTrans, "subtract"), false, true);
            }
        }

        // Example: at a total of 100, even a row at 10 has its plus button grayed.
        if (m_distributedSalary >= 100 || data.salary >= m_maxSalary)//工资分配上限是100
        {
            if (!data.addGray)
            {
                data.addGray = true;
                SetGray(GetTrans(data.salaryTrans, "plus"), true, true);
            }   
        }
        else
        {
            if (data.addGray)
            {
                data.addGray = false;
                SetGray(GetTrans(data.salaryTrans, "plus"), false, true);
            }
        }
    }

    /// <summary>
    /// Only a menu button whose name matches has its "select" child shown; if none match,
    /// m_selectMenu stays unchanged.
    /// </summary>
    private void SetMenuBtn(string openBtn)
    {
        for (int i = 0, imax = m_menuBtns.Count; i < imax; ++i)
        {
            if (m_menuBtns[i].name == openBtn)
            {
                m_selectMenu = openBtn;
                SetActive(GetTrans(m_menuBtns[i], "select"), true);
            }
            else
            {
                SetActive(GetTrans(m_menuBtns[i], "select"), false);
            }
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            //关闭窗口
            case "closebtn":
            case "bg_blk":
                InitWindow(false);
                break;

            case "log":
                // Clicking the tab already selected sends no new request.
                if (m_selectMenu != gb.name)
                {
                    RefreshLogWindow();
                }
                break;

            case "salary":
                if (m_selectMenu != gb.name)
                {
                    CCountrySys.Instance.GetLastTreasuryRewardInfo(RefreshSalaryWindow);
                }
                break;

            case "fafang":
                OnDistributeSalaryClick();
                break;

            // 点击查看更多国库记录
            case "logMore":
                RefreshLogWindow(true);
                break;
        }
    }

    protected override void HandleWidgetPressed(UIButtonMessage.PressObject pressObj)
    {
        base.HandleWidgetPressed(pressObj);
        string name = pressObj.m_GameObject.name;
        switch (name)
        {
            case "subtract":
                {
                    if (m_changeSalaryCo == null)
                    {
                        // The row is identified by the name of the button's grandparent, "item_N".
                        // Only one hold coroutine runs at a time.
                        m_changeSalaryCo = StartCoroutine(QuicklyAddMemberSalary(pressObj.m_GameObject.transform.parent.parent.name, false));
                    }
                }
                break;
            case "plus":
                {
                    if (m_changeSalaryCo == null)
                    {
                        m_changeSalaryCo = StartCoroutine(QuicklyAddMemberSalary(pressObj.m_GameObject.transform.parent.parent.name, true));
                    }
                }
                break;
        }
    }

    protected override void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
    {
        base.HandleWidgetRelease(pressObj);
        string name = pressObj.m_GameObject.name;
        if (name == "subtract" || name == "plus")
        {
            if (m_changeSalaryCo != null)
            {
                // Release ends the hold; the handle is cleared so the next press starts fresh.
                StopCoroutine(m_changeSalaryCo);
                m_changeSalaryCo = null;
            }
        }
    }

    /// <summary>
    /// The new value is clamped first to 5..50 and then to the 100 total. Example: salary 10, total
    /// 98, adding 5 gives 15, then the total cap trims it to 12 with addNum 2, so the total becomes
    /// 100.
    /// </summary>
    private void OnChangeSalaryClick(SalaryData data, int addNum)
    {
        int salary = data.salary + addNum;
        if (salary < m_minSalary)
        {
            salary = m_minSalary;
            addNum = salary - data.salary;
        }
        else if (salary > m_maxSalary)
        {
            salary = m_maxSalary;
            addNum = salary - data.salary;
        }

        if (addNum > 0 && m_distributedSalary + addNum > 100)
        {
            salary = data.salary + (100 - m_distributedSalary);
            addNum = salary - data.salary;
        }

        data.salary = salary;
        // The old total is kept to detect crossing the cap in either direction.
        int distributedSalary = m_distributedSalary;
        m_distributedSalary += addNum;

        SetLabel(data.salaryTrans, TortaDorString.LinkString(data.salary, '%'));

        // Crossing or leaving 100 changes every row's plus button, so all rows are refreshed;
        // otherwise only this row is.
        if (distributedSalary >= 100 || m_distributedSalary >= 100)
        {
            for (int i = 0, imax = m_countryJobSalaryDic.Count; i < imax; ++i)
            {
                SetSalaryItemBtn(m_countryJobSalaryDic.GetValue(i));
            }
        }
        else
        {
            SetSalaryItemBtn(data);
        }
    }

    private System.Collections.IEnumerator QuicklyAddMemberSalary(string itemName, bool isAdd)
    {
        // Names need more than the five-character "item_" prefix; an unparsable or unknown index
        // ends the coroutine.
        if (itemName.Length <= 5)
        {
            yield break;
        }

        int index = 0;
        if (!int.TryParse(itemName.Substring(5), out index))
        {
            yield break;
        }
        SalaryData data = m_countryJobSalaryDic.GetValue(index);
        if (data == null)
        {
            yield break;
        }

        // The first step runs at once, the next after 0.4 seconds, then every 0.1 seconds. Adding
        // stops at a total of 100 or a row at 50; subtracting stops at a row of 5 or a total of 0.
        if (isAdd)
        {
            float delayTime = 0.4f;
            float startTime = Time.realtimeSinceStartup;
            int addVal = 1;
            while (m_distributedSalary < 100 && data.salary < m_maxSalary)
            {
                OnChangeSalaryClick(data, addVal);
                yield return new WaitForSeconds(delayTime);
                delayTime = 0.1f;
            }
        }
        else
        {
            float delayTime = 0.4f;
            float startTime = Time.realtimeSinceStartup;
            int addVal = -1;
            while (m_distributedSalary > 0 && data.salary > m_minSalary)
            {
                OnChangeSalaryClick(data, addVal);
                yield return new WaitForSeconds(delayTime);
                delayTime = 0.1f;
            }
        }
        // Reached only when a limit stops the loop; the handle is cleared so the next press can
        // start a new coroutine.
        m_changeSalaryCo = null;
    }

    private void OnDistributeSalaryClick()
    {
        // The same checks the button's gray state reflects, applied again here: Officer1 only,
        // cooldown elapsed, and at least one row.
        if (CCountrySys.Instance.GetJob(CAccMgr.Instance.RID) != (int)CountryJob.Officer1)
        {
            return;
        }

        if (TimerSys.Instance.GetCurrentDateTime() - CCountrySys.Instance.m_lastTreasuryTime < m_distributeSalaryCD)
        {
            return;
        }

        int cnt = m_countryJobSalaryDic.Count;
        if (cnt <= 0)
        {
            return;
        }

        // The confirm dialog reads these static fields, so they are set before it is opened at the
        // end of this method.
        HandleErrorWindow.m_contentStr = TextData.GetText(2000495);
        HandleErrorWindow.m_okCallBack = delegate (object p1, object p2)
        {
            // Maps role id to percentage; if two rows share a rid, the later row's value wins.
            Dictionary<long, int> sendData = new Dictionary<long, int>();
            {
                SalaryData data = null;
                int i = 0;
                for (; i < cnt; ++i)
                {
                    data = m_countryJobSalaryDic.GetValue(i);
                    if (sendData.ContainsKey(data.jobInfo.rid))
                    {
                        sendData[data.jobInfo.rid] = data.salary;
                    }
                    else
                    {
                        sendData.Add(data.jobInfo.rid, data.salary);
                    }
                }
            }
            // The button is grayed at once to block repeats; on failure it is enabled again only
            // if the player still holds Officer1.
            SetGray(m_distributeBtn, true, true);
            CCountrySys.Instance.SendDistributeSalaryTreasuryReq(sendData, delegate (bool suc)
            {
                if (!m_open)
                {
                    return;
                }
                if (!suc && CCountrySys.Instance.GetJob(CAccMgr.Instance.RID) == (int)CountryJob.Officer1)
                {
                    SetGray(m_distributeBtn, false, true);
                }

                // On success the treasury total and the salary tab are reloaded, which also
                // restarts the cooldown display.
                if (suc && m_selectMenu == "salary")
                {
                    SetLabel(m_treasuryNum, (CCountrySys.Instance.GetTresury()).ToString());
                    CCountrySys.Instance.GetLastTreasuryRewardInfo(RefreshSalaryWindow);
                }
            });
        };

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
    }


    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        // Example: at 1 the label shows zero time; on the next tick the value drops to -1, the
        // label hides, and counting stops.
        if (m_distributeLeftTime >= 0)
        {
            --m_distributeLeftTime;
            if(m_distributeLeftTime < 0)
            {
                SetActive(m_distributeCD, false);
            }
            else
            {
                SetLabel(m_distributeCD, TortaDorTools.GetTimeStrHourMinSec(m_distributeLeftTime));
            }
        }
    }
}
