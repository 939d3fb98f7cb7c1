/*
 * Fills the world boss result screen from WorldBossSys with a win or loss banner, up to five
 * damage ranking rows and up to three prize icons. CreateWindow sets the fixed captions once, and
 * each open through InitWindow reloads the result, the ranking and the player's own prizes in that
 * order. The back button closes the window and then raises WorldBossEnd.
 */
using UnityEngine;
using zenrelin;
using System.Collections.Generic;
public class HandleWorldBossResultWindow : WindowRoot
{

    /// <summary>
    /// The camera is prepared before the base window runs, and content is refreshed only when
    /// opening, so InitWindow(false) skips it.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
    } 
    private void InitWindowDetail() {
        InitResult();
        InitRankRoot();
        InitSelfPrize();
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
        InitLabel();
    }

    /// <summary>
    /// CheckBtnCanClick is consulted before anything else, including the base handler; the null
    /// check comes only after the base call.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }

        string name = gb.name;
        switch (name)
        {
            case "btnBgein":
                InitWindow(false);
                 EventSys.Instance.AddEventNow(EEventType.WorldBossEnd);
                 break;
            default:
                break;
        }
    }
    private void InitLabel() {
        SetLabel(GetTrans(GetTrans(GetTrans("GameObject"), "bg11"), "title"), TextData.GetText(EnumText.ET_WB_ThisACRank));
        SetLabel(GetTrans(GetTrans("GameObject"), "titleRank"), TextData.GetText(EnumText.ET_WB_RANK));
        SetLabel(GetTrans("titleName"), TextData.GetText(EnumText.ET_WB_PlayerName));
        SetLabel(GetTrans("titleDamge"), TextData.GetText(EnumText.ET_WB_Damage));
        SetLabel(GetTrans("btnBgein"), TextData.GetText(EnumText.ET_WB_BackMainCity));
    }
    /// <summary>
    /// Title, name and background under ico_shengli show only on a win, the begin-time label is
    /// always hidden, and the banner sprite and both GameObject1 description labels switch between
    /// win and loss texts.
    /// </summary>
    private void InitResult() { 
        bool isWin = WorldBossSys.Instance.GetResult().isSuccess ;
        SetActive(GetTrans(GetTrans("ico_shengli"), "title") , isWin);
        SetActive(GetTrans(GetTrans("ico_shengli"), "name") , isWin);
        SetActive(GetTrans(GetTrans("ico_shengli"), "bg") , isWin);
        SetActive(GetTrans(GetTrans("ico_shengli"), "activityBeginTime"), false);
        if (isWin)
        {
            SetSprite(GetTrans(GetTrans("ico_shengli"), "shengli"), "ico_jiesuan_shengli");
            SetLabel(GetTrans(GetTrans("ico_shengli"), "name"), WorldBossSys.Instance.GetWorldBossLastShotName());
            SetLabel(GetTrans(GetTrans(GetTrans("GameObject1"), "bg11"), "title"), TextData.GetText(EnumText.ET_WB_WinDesc));
            SetLabel(GetTrans(GetTrans("GameObject1"), "titleRank"), TextData.GetText(EnumText.ET_WB_WinDesc1));
        }
        else {
            SetSprite(GetTrans(GetTrans("ico_shengli"), "shengli"), "ico_pvp_losetext");
            SetLabel(GetTrans(GetTrans(GetTrans("GameObject1"), "bg11"), "title") , TextData.GetText(EnumText.ET_WB_FailDesc));
            SetLabel(GetTrans(GetTrans("GameObject1"), "titleRank"),  TextData.GetText(EnumText.ET_WB_FailDesc1));
        
        }

        
    }

    /// <summary>
    /// Five fixed slots num0 to num4 sit under GameObject/item: the first count are shown and
    /// filled in list order and the rest hidden, so three ranks show num0 to num2 and hide num3 and
    /// num4, and a null list hides all five.
    /// </summary>
    private void InitRankRoot() {
        List<WorldBossSys.CWbRank> list = WorldBossSys.Instance.GetRankLs();
        int count = list == null ? 0 : list.Count;

        Transform itemTrans = GetTrans(GetTrans("GameObject"), "item");
        for (int i = 0; i < count; i++)
        {
            SetActive(GetTrans(itemTrans, "num" + i), true);
            InitRank(GetTrans(itemTrans, "num" + i), list[i]);
        }
        for (int i = count; i < 5; i++)
        {
            SetActive(GetTrans(itemTrans, "num" + i), false);
        }
    }
    private void InitRank(Transform trans, WorldBossSys.CWbRank rank) {
        if (null == trans || rank == null)
            return;
        SetLabel(GetTrans(trans, "name"), rank.m_name);
        SetLabel(GetTrans(trans, "harm"), rank.m_damageStr);
    
    }
    private void InitSelfPrize() {
        SetActive(GetTrans("seal"), false);
        // The Lua value is truncated to int, so 2.0 gives 2 and 1.9 gives 1; the seal badge
        // appears only for values above 1.
        int multiple = (int)GameRoot.Instance.GetLuaSystem("ActivityData").GetLuaDoubleData("GetMultipleByType", (int)ActivityTimeType.WorldBossRankTimes);
        if (multiple > 1) {
            SetActive(GetTrans("seal"), true);
            SetLabel(GetTrans(GetTrans("seal"), "label"),"x" + multiple);
            PlayTweensInChildren(GetTrans("seal"), true);
        }

        // Starts empty so that without a self rank all three prize slots are hidden; a null result
        // from GetPrizeByRank also counts as zero prizes.
        List<ResWorldBossPrizeItem> prizeLs = new List<ResWorldBossPrizeItem>();
        if(WorldBossSys.Instance.GetSelfRank()!=null){
            prizeLs = WorldBossSys.Instance.GetPrizeByRank(WorldBossSys.Instance.GetSelfRank().m_rank);
        }

        int count = prizeLs == null ? 0 : prizeLs.Count;
        Transform lastLsTrans = GetTrans("GameObject1");
        for (int i = 0; i < count;i++ )
        {
            SetActive(GetTrans(lastLsTrans, "ico" + i), true);
            InitPrizeItem(prizeLs[i], GetTrans(lastLsTrans, "ico" + i) , multiple);
        }
        for (int i = count; i <  3;i++ )
        {
            SetActive(GetTrans(lastLsTrans, "ico" + i), false);
        }
    }

    private void InitPrizeItem(ResWorldBossPrizeItem prize, Transform trans , int multiple) {
        if (prize == null) {
            SetActive(trans, false);
            return;
        }

        // A win uses a configured constant and a loss uses 1; the shown amount is (int)(num *
        // killTimes * multiple), so num 10, factor 1.5 and multiple 2 show 30, while 10 at 1.25
        // with multiple 1 truncates 12.5 to 12.
        float killTimes = WorldBossSys.Instance.GetResult().isSuccess ? ConstantsData.GetValue(EnumConstants.EC_WB_KillerBoss_PRIZE_TIMES) : 1;//击杀翻倍,失败不翻倍
        ResItem item = PackSys.CreateInstance().GetItem(prize.id).m_resItem;
        // An item id without resource data hides the slot instead of drawing an empty icon.
        if(item==null){
            SetActive(trans, false);
            return;
        }

        SetActive(trans, true);
        LoadIcon(trans, item.icon);
        SetQulity(GetTrans(trans, "quality"), item.quality);
        SetLabel(GetTrans(trans, "bum"), GetShowNumber((int)(prize.num * killTimes * multiple), TortaDorNumberShowType.NST_None));
        InitToolShowItem(trans, item, false);
    }
}
