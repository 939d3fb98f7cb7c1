/*
 * Builds the list of timed activity entries on show: country war first, then world boss, each only
 * when its conditions hold. Each entry carries an id (1 for war, 2 for boss), an icon name, a text
 * name, an end time, countdown text in min:sec and a started flag. The list is built fresh on
 * every call, so an empty list means neither activity qualifies.
 */
using System.Collections.Generic;

class ZhanZhenItem
{
    public int id;//玩法ID
    public string ico;//图标
    public string name;//名称
    public long time;//玩法结束时间
    public string nextTime;//下一剩余时间
    public bool isBegin = false;

    public ZhanZhenItem() { }

    public ZhanZhenItem(int _id, string _ico, string _name, long _time, string _nextTime, bool _isBegin)
    {
        id = _id;
        ico = _ico;
        name = _name;
        time = _time;
        nextTime = _nextTime;
        isBegin = _isBegin;
    }

    /// <summary>
    /// 战侦列表
    /// </summary>
    public static List<ZhanZhenItem> GetNowZhanzhenList()
    {
        List<ZhanZhenItem> list = new List<ZhanZhenItem>();
        //开战
        if (CountryWarSys.Instance.WarInfo != null && CAccMgr.Instance.Level >= ConstantsData.GetValue(501367))//国战等级
        {
            ZhanZhenItem item = new ZhanZhenItem();
            item.id = 1;
            item.ico = "ico_qunxiong";
            item.name = TextData.GetText(400767);
            item.time = CountryWarSys.Instance.GetServerWarTime(false);
            // The label depends on whether the current time is past the client-side war time.
            if (TimerSys.Instance.GetCurrentDateTime() > CountryWarSys.Instance.GetClientWarTime(false))
            {
                item.nextTime = TextData.GetText(400774);
            }
            else
            {
                item.nextTime = TextData.GetText(400768);
            }
            // GetWarTime(true) is split into minutes and seconds; 125 gives 2 and 5 before
            // formatting.
            string min = TimerSys.Instance.GetTimeStr(CountryWarSys.Instance.GetWarTime(true) / 60);
            string sec = TimerSys.Instance.GetTimeStr(CountryWarSys.Instance.GetWarTime(true) % 60);
            item.nextTime = TortaDorString.LinkString(item.nextTime, min, ":", sec);
            item.isBegin = CountryWarSys.Instance.CountryWarStart;
            list.Add(item);
        }
        //世界BOSS
        if (WorldBossSys.Instance != null && OpenFunctionAdvanceSys.Instance != null)
        {
            if (OpenFunctionAdvanceSys.Instance.IsFunctionOpenByFunctionEnum(EnumFunctionID.WorldBoss))
            {
                // Included while it is about to begin, or while it is running with time left.
                if (WorldBossSys.Instance.IsWorldBossSoonBegin()
                    || (WorldBossSys.Instance.IsWorldBossBegin() && WorldBossSys.Instance.GetACEndLeft() > 0))
                {
                    ZhanZhenItem item = new ZhanZhenItem();
                    item.id = 2;
                    item.ico = "ico_sys_tulong";
                    item.name = TextData.GetText(2000069);
                    item.time = WorldBossSys.Instance.GetWorldBossEndTime();

                    // The same seconds-to-min:sec split; 90 gives 1 and 30.
                    int sec = WorldBossSys.Instance.GetActivityLeftTime();
                    string min = TimerSys.Instance.GetTimeStr(sec / 60);
                    string secstr = TimerSys.Instance.GetTimeStr(sec % 60);
                    item.nextTime = TortaDorString.LinkString(TextData.GetText(EnumText.ET_WorldBossWillStartDesc), min, ":", secstr);

                    // isBegin tells a running boss from one about to begin; the label text is the
                    // same for both.
                    item.isBegin = WorldBossSys.Instance.IsWorldBossBegin();
                    list.Add(item);
                }
            }
        }
        return list;
    }
}
