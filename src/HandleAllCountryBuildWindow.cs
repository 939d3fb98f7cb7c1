/*
 * Shows country building statistics from a static response that callers must set before opening.
 * It shows total prosperity and, for each of three countries, the compose count, the remaining
 * count and yesterday's prosperity; closebtn or btnOk hides the window.
 */
using UnityEngine;

public class HandleAllCountryBuildWindow : WindowRoot
{

    public static tortador.SCCountryBuildingInfoRsp countryBuildingInfo;


    private Transform labelAllPro;
   

    protected override void CreateWindow()
    {
        base.CreateWindow();

        labelAllPro = GetTrans("labelAllPro");
        
    }

    public override void InitWindow(bool open = true, int state = 1)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            // If no response is set, opening closes the window again at once, so
            // countryBuildingInfo must be assigned first.
            if (countryBuildingInfo == null)
            {
                InitWindow(false);
                return;
            }
            InitWindowDetail();
        }
    }

    void InitWindowDetail()
    {
        SetLabel(labelAllPro, countryBuildingInfo.all_prosperity.ToString());

        // Reads infos[0] to infos[2] into the widgets country_1 to country_3, so infos needs at
        // least three entries.
        for (int i = 1; i <= 3; i ++ )
        {
            tortador.countryBuildingInfo detail = countryBuildingInfo.infos[i - 1];
            Transform trans = GetTrans("country_" + i);
            SetLabel(GetTrans(trans, "labelTotalCount"), detail.compose_times);
            SetLabel(GetTrans(trans, "labelCount"), detail.rest_times);
            SetLabel(GetTrans(trans, "labelPro"), detail.yesterday_prosperity);
        }
    }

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
        switch (gb.name)
        {
            case "closebtn":
            case"btnOk":
                InitWindow(false);
                break;
        }
    }
}
