/*
 * Lists forging records from the static countryComposeInfo in a vertical scroll view. CreateWindow
 * builds the scroll view once from the jiluInfoPre template. Each open checks the static data and
 * closes at once when it is null. Otherwise it registers RefreshJLItem for every record, and each
 * call fills one row from the record at its index.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using UnityEngine;
using tortador;

//锻造记录窗口
public class HandleDaZaoJLWindow : WindowRoot
{
    /// <summary>
    /// Set by the caller before opening. This window reads it and reorders its list.
    /// </summary>
    public static SCCountryComposeInfoRsp countryComposeInfo = null;

    TortaDorScollView m_JLScrollView = null;

    protected override void CreateWindow()
    {
        base.CreateWindow();


        if (m_JLScrollView == null)
        {


            m_JLScrollView = new TortaDorScollView(GetTrans("JLScrollView"),
                                                          GetTrans("jiluInfoPre").gameObject,
                                                          Vector2.zero,
                                                          ScrollViewDirection.SVD_Vertical);
            m_JLScrollView.m_hasShowd = false;
        }
    }
    public override void InitWindow(bool open = true, int state = 1)
    {
        InitCamera(open, true, false, false, -1);
        base.InitWindow(open, state);

        if (open)
        {
            if (countryComposeInfo == null)
            {
                InitWindow(false);
                return;
            }

            InitWindowDetail();
        }
    }


    private void InitWindowDetail()
    {
        // Reverses the shared list in place, so index 0 is what was its last entry.
        countryComposeInfo.infos.Reverse();

        List<CScrollGet> csgList = new List<CScrollGet>();
        // One entry covers all the records and names RefreshJLItem as the row fill callback.
        csgList.Add(new CScrollGet(0, countryComposeInfo.infos.Count, RefreshJLItem));

        m_JLScrollView.GetScrollView(csgList);
    }

    void RefreshJLItem(Transform trans, int transIndex)
    {
        // Rows are renamed by index, for example JL_4.
        trans.name = TortaDorString.LinkString("JL_", transIndex);
        CountryComposeInfo cci = countryComposeInfo.infos[transIndex];
        EquipData equipData = new EquipData(cci.equip_id);
        // The text combines the maker's name, the quality's color and text, and the equipment name
        // from the table.
        SetLabel(GetTrans(trans, "label_makeInfo"), TextData.GetText(2003015,
            cci.name,
            GetqulityColor(cci.quality) + GetQualityTextByQuality(cci.quality),
            equipData.m_tableData.name)
                     );


    }




    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;
        base.HandleWidgetClick(gb);
        if (gb == null)
            return;

        switch (gb.name)
        {
            case "closebtn":
                {
                    InitWindow(false);
                }break;
        }
    }
}
