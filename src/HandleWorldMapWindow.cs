/*
 * Runs a world map window. The title names the current area, three country buttons are tagged as
 * own or enemy against the player's country, and five region buttons open country_map_ui_window
 * with the codes 111 to 115 before closing this window. The open state is remembered in
 * m_mapIndex, and the title is rebuilt only when that state changes. Country tags are set once in
 * CreateWindow, from the player's country at that time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class  HandleWorldMapWindow : WindowRoot
{
    #region 模块定义
    Transform title;
    /// <summary>
    /// Starts at -1, so the first open with any other state refreshes the title.
    /// </summary>
    int m_mapIndex = -1;
    Transform transJinLing;
    Transform transChiYan;
    Transform transQingQiu;
    Dictionary<int, Transform> dictCountry = new Dictionary<int, Transform>();
    #endregion

    #region 系统函数
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, -1, false);

        base.InitWindow(open, state);

        if (open)
        {
            // For example, a first open with state 0 refreshes the title (-1 differs from 0). A
            // second open with 0 passes false and keeps the old title.
            if (m_mapIndex != state)
            {
                m_mapIndex = state;
                InitWindowDetail(true);
            }
            else
            {
                m_mapIndex = state;
                InitWindowDetail(false);
            }
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetUIElement();
    }
    void SetUIElement()
    {
        title = GetTrans("txt_title");
        transJinLing = GetTrans("btn_jinlingguo");
        transChiYan = GetTrans("btn_chiyanguo");
        transQingQiu = GetTrans("btn_qingqiuguo");

        // Keys 1 to 3 are country ids compared with the player's GetCountry. Dictionary.Add throws
        // on a duplicate key, so this setup may run only once per instance.
        dictCountry.Add(1, transJinLing);
        dictCountry.Add(2, transChiYan);
        dictCountry.Add(3, transQingQiu);

        // The player's country is read once here, so a later change is not reflected while the
        // window instance lives.
        int curCountry = SceneManager.Instance.player.GetCountry();
        SetCountryBottomText(curCountry);
    }
    #endregion

    #region 信息显示
    void InitWindowDetail(bool needRefresh)
    {
        if (needRefresh)
        {
           SetLabel(title, GetMapName());
        }
    }

    string GetMapName()
    {
        // The main city and guild territory have fixed text names; every other state uses the
        // country name held by CCountryBorderPVPSys.
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState)
        {
            return TextData.GetText(590104);
        }

        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
        {
            return TextData.GetText(590105);
        }

        return CCountryBorderPVPSys.Instance.CountryName; 
    }

    void SetCountryBottomText(int playerCountryId)
    {
        string strtable = "text";
        if (dictCountry != null)
        {
            foreach (KeyValuePair<int, Transform> kvp in dictCountry)
            {
                // At most one button gets the own-country tag. A player country outside 1 to 3
                // leaves all three marked as enemy.
                if (kvp.Key == playerCountryId)
                {
                    SetCountryBottomText(kvp.Value, strtable, CountryType.SelfCountry);
                }
                else
                {
                    SetCountryBottomText(kvp.Value, strtable, CountryType.EnemyCountry);
                }
            }
        }
    }
    void SetCountryBottomText( Transform parent, string childTransName, CountryType type)
    {
        Transform trans = GetTrans(parent, childTransName);
        string str = "";

        if (type == CountryType.SelfCountry)
        {
            // LinkString joins a color markup tag with the literal text key; the own country and
            // enemies get different colors.
            str = TortaDorString.LinkString("[f6f5ff]", "benguo");
            SetLabel(trans, str);
        }
        else if (type == CountryType.EnemyCountry)
        {
            str = TortaDorString.LinkString("[f82b2b]", "enemy");
            SetLabel(trans, str);
        }
    }
    #endregion

    #region 点击处理
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }

        MonoBehaviour.print("btn name:" + gb.name);

        // Each region button opens the country map window with its own code, then closes this
        // window.
        switch (gb.name)
        {
            case "btn_close":
                OnCloseClicked();
                break;
            case "btn_back":
                OnBackClicked();
                break;
            case "btn_jinlingguo":
                OnJinLingGuoClicked();
                break;
            case "btn_chiyanguo":
                OnChiYanGuoClicked();
                break;
            case "btn_qingqiuguo":
                OnQingQiuGuoClicked();
                break;
            case "btn_bianjing":
                OnBianJingClicked();
                break;
            case "btn_huaguoshan":
                OnHuaGuoShanClicked();
                break;
        }

        if (gb == null)
        {
            return;
        }

        if (gb.name.Contains("npcitem"))
        {
            int npcid;
            int.TryParse(gb.name.Substring("npcitem".Length), out npcid);
        }
    }

    void OnJinLingGuoClicked()
    {
        // Code 111 is passed as the country map window's state.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_ui_window, true, 111,"");
        OnCloseClicked();
    }
    void OnChiYanGuoClicked()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_ui_window, true, 112,"");
        OnCloseClicked();
    }
    void OnQingQiuGuoClicked()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_ui_window, true, 113,"");
        OnCloseClicked();
    }
    void OnBianJingClicked()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_ui_window, true, 114,"");
        OnCloseClicked();
    }
    void OnHuaGuoShanClicked()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_ui_window, true, 115,"");
        OnCloseClicked();
    }

    void OnCloseClicked()
    {
        // Close and back act the same: both hide the window with state 0.
        InitWindow(false, 0);
    }

    void OnBackClicked()
    {
        InitWindow(false, 0);
    }
    #endregion
}
