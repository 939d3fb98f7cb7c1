/*
 * Named integer ids for spawn, camera and portal points in each map, plus the map and country ids
 * they belong with. Within a group the thousands digit picks the map and the last digit the role,
 * as 1001, 1002 and 1003 do for Border_1. The alias block at the end only renames values that
 * already appear here, so several names share one value.
 */
using UnityEngine;
using LitJson;

public class CountryPointEnum
{
    public const int WanCheng_RightBorthPoint = 4001;
    public const int WanCheng_RightCameraPoint = 4002;
    public const int WanCheng_RightPortalPoint = 4003;
    public const int WanCheng_MonsterMapPortal = 4004;
    public const int WanCheng_MonsterMapExitBorthPoint = 4005;
    public const int WanCheng_LeftBorthPoint = 5001;
    public const int WanCheng_LeftCameraPoint = 5002;
    public const int WanCheng_LeftPortalPoint = 5003;

    public const int Border_1BorthPoint = 1001;
    public const int Border_1CameraPoint = 1002;
    public const int Border_1PortalPoint = 1003;

    public const int Border_2BorthPoint = 2001;
    public const int Border_2CameraPoint = 2002;
    public const int Border_2PortalPoint = 2003;

    public const int Border_3BorthPoint = 3001;
    public const int Border_3CameraPoint = 3002;
    public const int Border_3PortalPoint = 3003;

    public const int MonsterMap_BorthPoint = 6001;
    public const int MonsterMap_CameraPoint = 6002;
    public const int MonsterMap_ExitPortal = 6003;

    public const int NanTianMen_BorthPoint = 7001;
    public const int NanTianMen_CameraPoint = 7002;
    public const int NanTianMen_ExitPortal = 7003;
    public const int NanTianMen_EnterPortal = 7004;

    /// <summary>
    /// Four spawn points kept in an array rather than as separate constants, indexed from 0.
    /// </summary>
    public static int[] TeamFuben_BorthPoint ={8001,8002,8003,8004};

    // Points CCountryBorderPVPSys picks by where the player is and where he goes. The per-country
    // ones are offsets (country * 1000 + offset), as the Border_n points are.
    public const int MainCityOwnCityBorthID = 1;
    /// <summary>
    /// MainCityOwnCityBorthID and MainCityMyCityBorthPoint are both 1, and these two camera ids are
    /// both 2, so a value alone cannot tell the names apart.
    /// </summary>
    public const int MainCityOwnerCityCameraID = 2;
    public const int MainCityMyCityBorthPoint = 1;
    public const int MainCityOtherMapCameraPoint = 2;
    public const int BorderMyBorthID = WanCheng_RightBorthPoint;
    public const int BorderOtherCityCameraID = WanCheng_RightCameraPoint;
    public const int OtherCityMyCityBorthPoint = WanCheng_LeftBorthPoint;
    public const int OtherCityMyCityCameraPoint = WanCheng_LeftCameraPoint;
    public const int MainCity4005 = WanCheng_MonsterMapExitBorthPoint;
    public const int MonsterMapMyBorthID = MonsterMap_BorthPoint;
    public const int MonsterMapMyCameraID = MonsterMap_CameraPoint;
    /// <summary>
    /// Both NanTianMen spawn aliases resolve to 7001.
    /// </summary>
    public const int NanTianMenMyBorthID = NanTianMen_BorthPoint;
    public const int NanTianMenMyCityBorthID = NanTianMen_BorthPoint;
    public const int NanTianMenMyCityCameraID = NanTianMen_CameraPoint;
    

}

/// <summary>
/// Country1Wancheng to Country3WanCheng are 1 to 3 and HuaGuoShan is 0, while Border_Id and
/// NanTianMen sit above 100, apart from them.
/// </summary>
public class CountryIDEnum
{
    public const int HuaGuoShan = 0;
    public const int Border_Id = 101;
    public const int Country1Wancheng = 1;
    public const int COuntry2Wancheng = 2;
    public const int Country3WanCheng = 3;
    public const int MonsterMapBase = 10;
    public const int NanTianMen = 102;
}
