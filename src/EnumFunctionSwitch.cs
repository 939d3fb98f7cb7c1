using UnityEngine;

public enum EnumFunctionSwitch
{
    None,
    Switch_Tower, //爬塔开关
    Switch_PVPOnline, //实时刷怪PVP开关
    Switch_Pet, //宠物

    Switch_PetTeamFuben,//宠物组队
    /// <summary>
    /// The members above take 0 to 4; after this explicit 9, the rest run 10 to 13.
    /// </summary>
    Weapon_Gun = 9,//枪
    Team_Fuben,//组队开关
    Switch_Collect,//采集开关
    Switch_ZJEquipJL,//直接装备解炼
    Switch_CountryBuild,
}
