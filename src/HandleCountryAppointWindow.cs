/*
 * Dialog for country appointments, with three modes chosen by the state passed to InitWindow. In
 * state 0 the player picks a job from a popup, types a numeric id and confirms, which calls
 * CCountrySys.OnAppointJob. State 2 uses the same inputs but calls OnChangeCommander. State 1 asks
 * only for a commander id, checks it and passes it to the static m_okCallBack. Opening empties the
 * popup, so the caller fills it afterwards with InitClickJob or InitClickCommander; these also
 * build m_JobNameDic, which OnJobChange uses to turn the selection into a job key.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class HandleCountryAppointWindow : WindowRoot
{
    /// <summary>
    /// In state 1, m_okCallBack is invoked with the entered id as its first argument.
    /// </summary>
    public delegate void CallBack(object p1 = null, object p2 = null);

    public static CallBack m_okCallBack;

    private Transform m_position;
    private Transform m_id;
    private Transform m_commander;

    private Transform m_title;

    private UIPopupList m_josList;

    /// <summary>
    /// m_appointRid holds the id last parsed from the UserName input, and m_appointJob holds the
    /// job key of the selected popup entry.
    /// </summary>
    private long m_appointRid;
    private int m_appointJob;

    /// <summary>
    /// Maps a popup item index to the job key behind it; InitClickJob and InitClickCommander
    /// rebuild it.
    /// </summary>
    private Dictionary<int, int> m_JobNameDic = new Dictionary<int, int>();

    private int m_clickJob = 0;

    private UIInput commanderIDInput;

    private UIInput userNameInput;

    /// <summary>
    /// The mode of the current opening. 0, 1 and 2 are handled; any other value shows no input
    /// fields and an empty title.
    /// </summary>
    private int m_winState;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            m_winState = state;
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        userNameInput = GetTrans("UserName").GetComponent<UIInput>();
        commanderIDInput = GetTrans("commanderID").GetComponent<UIInput>();

        m_position = GetTrans("position");
        m_id = GetTrans("id");
        m_commander = GetTrans("commander");
        m_title = GetTrans(GetTrans("title"), "name");
    }

    private void InitWindowDetail()
    {
        SetWindowTitle(m_winState);
        SetWindowBody(m_winState);
        if (m_winState == 0)
        {
            SetLabel(GetTrans(m_position, "label"), TextData.GetText(400785));
            

            InitPopupList();

            userNameInput.defaultText = TextData.GetText(EnumText.CountryAppointID);
            userNameInput.value = "";
            // Returning '\0' rejects the character, so newlines, spaces and tabs cannot be typed
            // into the id field.
            userNameInput.onValidate = delegate(string textold, int charIndex, char addChar)
            {
                switch (addChar)
                {
                    case '\n':
                    case ' ':
                    case '\t':
                        return '\0';
                }
                return addChar;
            };

            AddInputChangeDelegate(GetTrans("UserName"), delegate(string str)
            {
                // When parsing fails, TryParse sets m_appointRid to 0.
                long.TryParse(str, out m_appointRid);
            });

            // The popup is still empty here, so IndexOf returns -1, no key matches and
            // m_appointJob keeps its previous value.
            OnJobChange();
        }
        else if (m_winState == 1)
        {
            commanderIDInput.defaultText = TextData.GetText(EnumText.CountryAppointID);
            commanderIDInput.value = string.Empty;
        }
        else if (m_winState == 2)
        {
            SetLabel(GetTrans(m_position, "label"), TextData.GetText(400786));

            // State 2 uses the same inputs as state 0; only the position label and the confirm
            // action differ.
            InitPopupList();

            userNameInput.defaultText = TextData.GetText(EnumText.CountryAppointID);
            userNameInput.value = "";
            userNameInput.onValidate = delegate(string textold, int charIndex, char addChar)
            {
                switch (addChar)
                {
                    case '\n':
                    case ' ':
                    case '\t':
                        return '\0';
                }
                return addChar;
            };

            AddInputChangeDelegate(GetTrans("UserName"), delegate(string str)
            {
                long.TryParse(str, out m_appointRid);
            });

            OnJobChange();
        }
    }

    private void InitPopupList()
    {
        m_josList = GetTrans("jobList").GetComponent<UIPopupList>();
        // OnJobChange is bound by name, so each popup selection updates m_appointJob.
        m_josList.onChange.Add(new EventDelegate(this, "OnJobChange"));
        // Because the items are cleared here, the list has to be filled after the window opens,
        // not before.
        m_josList.items.Clear();
    }

    /// <summary>
    /// Fills the popup with the jobs that the local player's own job may appoint, and preselects
    /// clickJob. Example: entries {3:"A", 5:"B"} with clickJob 5 give items A and B, the map {0:3,
    /// 1:5} and selection B. If clickJob is not found, the first item is selected; an empty
    /// dictionary leaves the selection unset.
    /// </summary>
    public void InitClickJob(int clickJob)
    {
        m_clickJob = clickJob;
        int worldJob = CCountrySys.Instance.GetJob(CAccMgr.Instance.RID);
        Dictionary<int, string> canAppointNameDic = CCountrySys.Instance.GetCanAppointJobName(worldJob);

        int currentIndex = 0;
        int itemIndex = 0;
        m_JobNameDic.Clear();
        foreach (var item in canAppointNameDic)
        {
            m_josList.items.Add(item.Value);
            m_JobNameDic.Add(currentIndex, item.Key);
            if (item.Key == m_clickJob)
            {
                itemIndex = currentIndex;
            }
            currentIndex++;
        }

        if (itemIndex < m_josList.items.Count)
        {
            m_josList.value = m_josList.items[itemIndex];
        }
    }

    /// <summary>
    /// Same steps as InitClickJob, but it lists commander names and does no job lookup for the
    /// player.
    /// </summary>
    public void InitClickCommander(int clickCommander)
    {
        m_clickJob = clickCommander;
        Dictionary<int, string> dic = CCountrySys.Instance.GetCanAppointCommanderName();

        int currentIndex = 0;
        int itemIndex = 0;
        m_JobNameDic.Clear();
        foreach (var item in dic)
        {

            m_josList.items.Add(item.Value);
            m_JobNameDic.Add(currentIndex, item.Key);
            if (item.Key == m_clickJob)
            {
                itemIndex = currentIndex;
            }
            currentIndex++;
        }

        if (itemIndex < m_josList.items.Count)
        {
            m_josList.value = m_josList.items[itemIndex];
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }
        string btnKey = gb.name;
        switch (btnKey)
        {
            case "cancelBtn":
            case "btn_close":
            case "bg_blk":
                {
                    InitWindow(false);
                    break;
                }
            case "affirmBtn":
                {
                    ClickAffirmBtn();
                    break;
                }
            case "jobList":
                {
                    // Positioning waits for the drop-down to exist; see WaitJobListClicked.
                    StartCoroutine(WaitJobListClicked());
                    break;
                }
            case "btn_select":
                {
                    m_josList.Show();
                    break;
                }
        }
    }

    private void ClickAffirmBtn()
    {

        if (m_winState == 0)
        {
            // The window closes before the appointment request is made.
            InitWindow(false);

            CCountrySys.Instance.OnAppointJob(m_appointRid, m_appointJob);
        }
        else if (m_winState == 1)
        {
            string content = commanderIDInput.value;

            // Empty input does nothing: no tip is shown and the window stays open.
            if (string.IsNullOrEmpty(content))
            {
                return;
            }

            // This pattern strips non-digits only to test that some digit exists. The raw text must
            // still parse as an int, otherwise the tip is shown.
            string value = Regex.Replace(content, @"[^\d]*", "");
            int id;
            if (!string.IsNullOrEmpty(value) && int.TryParse(content, out id))
            {

                // Rejects the player's own id, then any id already in a spoker or commander
                // position, each with its own tip. Text such as "12a" passes the digit test but
                // fails int.TryParse and falls through to the final tip.
                if (id == CAccMgr.Instance.RID)
                {
                    ShowTips(1100095);
                    return;
                }

                if(CChatSys.Instance.CheckIsInSpokerPosition(id) || CChatSys.Instance.CheckIsInCommanderPosition(id))
                {
                    ShowTips(1100096);
                    return;
                }
                
                InitWindow(false);

                if (m_okCallBack != null)
                {
                    m_okCallBack(id);
                    // The input is cleared only when a callback is set, and only after the window
                    // has closed.
                    commanderIDInput.value = "";
                }
            }
            else
            {
                ShowTips(1100076);
            }
        }
        else if (m_winState == 2)
        {
            InitWindow(false);

            CCountrySys.Instance.OnChangeCommander(m_appointRid, 1, m_appointJob + 1);
        }
    }

    private void OnJobChange()
    {
        // Finds the selected entry by its text, so if two names are the same the first one wins.
        int itemIndex = m_josList.items.IndexOf(m_josList.value);
        if (m_JobNameDic.ContainsKey(itemIndex))
        {
            m_appointJob = m_JobNameDic[itemIndex];
        }
    }

    private IEnumerator WaitJobListClicked()
    {
        //wait to generate item
        yield return new WaitForEndOfFrame();

        Transform jobList = GetTrans("jobList");
        float height = jobList.GetComponent<UISprite>().height;

        // Moves the popup using the job list's y position plus its sprite height.
        TortaDorUITools.SetPopupPos(this.transform, jobList.localPosition.y + height);

        Transform panelList = GetTrans(this.transform, "Drop-down List");
        if (panelList != null)
        {
            UISprite[] sprites = panelList.GetComponentsInChildren<UISprite>();
            foreach (var item in sprites)
            {
                if (item.spriteName == m_josList.highlightSprite)
                {
                    // Sets each highlight sprite to a height of 30 and keeps its width.
                    item.gameObject.GetComponent<UIWidget>().SetDimensions((int)item.gameObject.GetComponent<UIWidget>().localSize.x, 30);
                }
            }
        }
    }
    private void SetWindowTitle(int winState)
    {
        // States 1 and 2 share the same title text; any other state gets an empty title.
        switch (winState)
        {
            case 0:
                SetLabel(m_title, TextData.GetText(1100051));
                break;
            case 1:
                SetLabel(m_title, TextData.GetText(1100052));
                break;
            case 2:
                SetLabel(m_title, TextData.GetText(1100052));
                break;
            default:
                SetLabel(m_title, string.Empty);
                break;
        }
    }

    private void SetWindowBody(int winState)
    {
        // Only state 1 shows the commander field; states 0 and 2 show the position and id fields.
        switch (winState)
        {
            case 0:
                SetActive(m_commander, false);
                SetActive(m_position, true);
                SetActive(m_id, true);
                break;
            case 1:
                SetActive(m_commander, true);
                SetActive(m_position, false);
                SetActive(m_id, false);
                break;
            case 2:
                SetActive(m_commander, false);
                SetActive(m_position, true);
                SetActive(m_id, true);
                break;
            default:
                SetActive(m_commander, false);
                SetActive(m_position, false);
                SetActive(m_id, false);
                break;
        }
    }
}
