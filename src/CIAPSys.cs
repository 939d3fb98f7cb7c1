/*
 * Runs in-game diamond purchases across many payment channels. At Init it loads the diamond price
 * table for the current region and maps each table ID to the store product strings to use. A
 * purchase starts in one of three ways: a direct call to a channel SDK, a server order request
 * (SendMsgDiamonOrder) whose reply is passed to the SDK, or the iOS store library. Results arrive
 * through HandleBuyIAPCB, CheckBuySdkInfo or the server notify handler ProcessBuyIAPCBEx, which
 * report to the charge window and clear the shared m_isPaying and m_lastBuyIAPID state. For one
 * group of Android channels it also reads a remote balance, finds a set of products whose prices
 * add up to it exactly, and submits that set with ReBuyIAP.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using ProtoBuf;
using tortador;
using zenrelin;

/// <summary>
/// Init publishes the object through the static Instance. CDiamond's constructor and several static
/// helpers read Instance, so a CDiamond built before Init has run throws.
/// </summary>
public class CIAPSys : ISystem
{
    //IOS充值专用
    public static string DIAMOND_TYPE = "tw";
    /// <summary>
    /// Multiplier used only by GetOffNum. InitPlat sets it to 5 for some platform IDs and to 1 for
    /// the rest, and the Vietnam locale check at the end of InitPlat forces it back to 1.
    /// </summary>
    private static float CHARGE_RATE = 1f;    //充值折扣    泰南邦需要修改数值
    /// <summary>
    /// The "vn" lookup returns a row only when this is GOOGLE. Any other choice makes
    /// GetDiamondInfoByDiamondVer(DiamondVerNew) return null for every row.
    /// </summary>
    public static EVNPay m_curVnSelect = EVNPay.GOOGLE;
    public static EVNPay m_curVnPreSelect = EVNPay.GOOGLE;

    /// <summary>
    /// BuyIAP sets it and each result handler clears it. HandleBackToGame reads it to decide
    /// whether to close the wait window.
    /// </summary>
    public bool m_isPaying;         //用于记录支付流程
    /// <summary>
    /// Table ID of the purchase in progress; -1 means none. SendMsgDiamonOrder and its reply,
    /// HandleBuyIAPCB and CheckBuySdkInfo read the ID from this field rather than from a parameter,
    /// so it must be set before they run.
    /// </summary>
    public int m_lastBuyIAPID = -1; //缓存上一次购买的钻石ID
    /// <summary>
    /// Guards InitData so the bought-index list is stored once per session. It is set only when the
    /// reply arrives, and Reset clears it.
    /// </summary>
    private bool m_hasInit = false;
    /// <summary>
    /// Gate for CheckHasLeftMoney. It is cleared once a balance has been read. Reset, the
    /// MSDK-family case of BuyIAP and a failed ReBuyIAP set it again.
    /// </summary>
    private bool m_needCheck = true;
    /// <summary>
    /// Remote balance after HandleCheckRsp divides it by 10. The group search looks for products
    /// whose table prices sum exactly to this value.
    /// </summary>
    private int m_leftMoney = 0;
    /// <summary>
    /// Product ID to count for the group found by AutoSelect or MathAutoSelect. The search clears
    /// and rebuilds it for every candidate, so after a failed search it holds the last candidate
    /// tried.
    /// </summary>
    private Dictionary<int, int> m_bestGroup = new Dictionary<int, int>();
    /// <summary>
    /// Table ID to the RMB price for the running OS, filled once by InitIDToMoneyDic. Its keys also
    /// decide which IDs get an entry in m_realProductIDMap.
    /// </summary>
    private Dictionary<int, int> m_IDToMoney = new Dictionary<int, int>();
    /// <summary>
    /// Indexes the server reports as already bought (see InitData). The out-parameter CheckCanBuy
    /// uses it to decide whether the first-purchase reward applies.
    /// </summary>
    private List<int> m_hasBoughtIDLs = new List<int>();
    /// <summary>
    /// Regional DiamondInfo rows in table order, one per distinct ID. SetIDByProductID matches
    /// store strings against it, and AutoSelectGroup enumerates products from it.
    /// </summary>
    private List<DiamondInfo> m_diamondInfoLs = new List<DiamondInfo>(); 
    /// <summary>
    /// Makes InitUnlegalCountry call the native library at most once. Reset does not clear it.
    /// </summary>
    private bool m_hasInitUnlegalCountry = false;
    /// <summary>
    /// 实现一个ID映射表
    /// </summary>
    private Dictionary<int, DiamondIDItem> m_realProductIDMap ;
    /// <summary>
    /// Diamond ID to a first-in-first-out list of the raw store product strings, including any
    /// "_ext" suffix, that SetIDByProductID recorded. FinishIosPayment takes the oldest entry when
    /// the server confirms that ID.
    /// </summary>
    private Dictionary<int, List<string>> m_lastIosProductIDDic = new Dictionary<int, List<string>>();
    /// <summary>
    /// Assigned in Init. CDiamond's constructor dereferences it, so it must be set before any
    /// diamond is wrapped.
    /// </summary>
    public static CIAPSys Instance = null;

    /// <summary>
    /// Order matters here. InitIDToMoneyDic fills m_IDToMoney, and InitProductIDMap creates map
    /// entries only for keys already in it, so swapping the two calls would leave the product map
    /// empty.
    /// </summary>
    public override void Init()
    {
        base.Init();
        // Set before the table loading below, because the CDiamond objects built in
        // InitIDToMoneyDic read Instance. At that point m_realProductIDMap is still null, so their
        // diamondEx is null; only their ID and price are kept.
        Instance = this;

        // When the JavaStart event fires, HandleBackToGame closes the wait window if a payment is
        // still marked as running.
        EventSys.Instance.AddHander(EEventType.JavaStart, (eventID, p1, p2) => { HandleBackToGame();});

        // Server diamond notifications are handled by ProcessBuyIAPCBEx, which credits the
        // purchase and resets the purchase state.
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_DIAMOND_NOTIFY, ProcessBuyIAPCBEx);
		InitIDToMoneyDic();
        InitProductIDMap();
    }
    //region 充值系统相关函数


    /******************  IOS充值接口  ****************************/
    public static void InitPlat(int platId)
    {//设置购买钻石类型
        // Each group of platform IDs picks the regional column and the rate; IDs not listed fall
        // to "dl" with rate 1. Example: 14002 gives "idn" and 1, and 11004 gives "tw" and 5.
        switch (platId)
        {
            case 10050:		//Android-Vietnam  
            case 11001:		//IOS-pub-TW-1	去广告版本
            case 11002:		//IOS-pub-TW-2	主力版本
            case 11003:	    //IOS-pub-TW-3	绿标版本 
                                    DIAMOND_TYPE = "tw";
                                    CHARGE_RATE = 5f; break;
            case 11004:		//IOS-pub-Vietnam-1	越语-1
            case 11005:		//IOS-pub-Vietnam-2	越语-2
                                    DIAMOND_TYPE = "tw";
                                    CHARGE_RATE = 5f; break;
            case 12001:		//IOS-pub-TW-1	去广告版本
            case 12002:		//IOS-pub-TW-2	主力版本
                                    DIAMOND_TYPE = "vi";
                                    CHARGE_RATE = 5f; break;
            case 14001:		//Android-印度尼西亚
            case 14002:		//IOS-pub-印度尼西亚-主力版本
            case 14007:     //IOS-印尼-分爆体 
                                    DIAMOND_TYPE = "idn";
                                    CHARGE_RATE = 1f; break;
            case 14003:		//Android-菲律宾
            case 14004:		//IOS-pub-菲律宾-主力版本
                                    DIAMOND_TYPE = "tl";
                                    CHARGE_RATE = 1f; break;
            case 14005:		//Android-越南
            case 14006:		//IOS-pub-越南-主力版本
                                    DIAMOND_TYPE = "vn";
                                    CHARGE_RATE = 1f; break;
            default:
                            DIAMOND_TYPE = "dl";
                            CHARGE_RATE = 1f; break;

        }
        // Runs after the switch, so the Vietnam locale overrides whatever the platform ID chose.
        // For example, 11001 with IsVn ends as "vn" with rate 1.
        if (LocalSys.Instance.IsVn)
        {
            DIAMOND_TYPE = "vn";
            CHARGE_RATE = 1f; 
        }
    }

    /// <summary>
    /// Clears per-session purchase state only. The loaded tables (m_IDToMoney, m_diamondInfoLs,
    /// m_realProductIDMap) and the queued iOS product strings are kept. m_needCheck returns to
    /// true, so the next CheckHasLeftMoney queries the balance again.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_lastBuyIAPID = -1;     
        m_isPaying = false;
        m_hasInit = false;
        m_needCheck = true;
        m_leftMoney = 0;
        m_bestGroup.Clear();
        m_hasBoughtIDLs.Clear();
    }

    /// <summary>
    /// Returns false only on the two VTC SDK platforms. SendBuyDiamond uses it to decide whether
    /// product 1 must pass the server repeat check before buying.
    /// </summary>
    public bool Product1IsYueka()
    {
        if (IsVTC)
        {
            return false;
        }
        return true;
    }

    public bool IsVTC
    {
        get
        {
            // Calls GetCurrentSdkPlatform up to twice; the two values compared are the VTC iOS and
            // Android platforms.
            return Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_ios || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_android;
        }
    }

    /// <summary>
    /// Picks the regional DiamondInfo from an older-format row by comparing DIAMOND_TYPE as a
    /// string. "kr", and any value with no column in this type (including "tl" and "vn"), returns
    /// null, which callers treat as no such diamond.
    /// </summary>
    public static DiamondInfo GetDiamondInfoByDiamondVer(DiamondVer diamond)
    {
        if(DIAMOND_TYPE == "dl")
        {
            return diamond.dl;
        }
        else if (DIAMOND_TYPE == "tw")
        {
            return diamond.tw;
        }
        else if (DIAMOND_TYPE == "vi")
        {
            return diamond.vi;
        }
        else if (DIAMOND_TYPE == "kr")
        {
            return null;
        }
        else if (DIAMOND_TYPE == "idn")
        {
            return diamond.idn;
        }
        else if (DIAMOND_TYPE == "idnA")
        {
            return diamond.idnA;
        }
        else if (DIAMOND_TYPE == "idnB")
        {
            return diamond.idnB;
        }
        else if (DIAMOND_TYPE == "idnC")
        {
            return diamond.idnC;
        }

        return null;
    }
    /// <summary>
    /// Newer-format rows have only the "tl" and "vn" columns. For "vn" the row is returned only
    /// while the Vietnam pay choice is GOOGLE, so changing m_curVnSelect hides every diamond from
    /// lookups.
    /// </summary>
    public static DiamondInfo GetDiamondInfoByDiamondVer(DiamondVerNew diamond)
    {
        if (DIAMOND_TYPE == "tl")
        {
            return diamond.tl;
        }
        else if(DIAMOND_TYPE == "vn")
        {
            if(m_curVnSelect == EVNPay.GOOGLE)
            {
                return diamond.vn;
            }
            return null;
        }
        return null;
    }

    /// <summary>
    /// For each diamond ID known to m_IDToMoney, builds the store product strings for a first
    /// purchase and for later purchases, using rows of the extra diamond table tagged by IDExt.
    /// Example: for targetID 5, rows tagged "0" (ID a), "1" (ID b) and the negated platform number
    /// (ID c) give first b and normal c. Channel entries are merged after iOS ones and overwrite
    /// any slot they fill.
    /// </summary>
    private void InitProductIDMap()
    {
        Dictionary<object, IExtensible> tableList = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResDiamondExList>();
        // Without this table the map stays null, and CoverDiamondInfoProductId returns null for
        // every ID.
        if (tableList == null)
        {
            return;
        }
        //1表示首充用的商品ID，0表示普通充值的商品ID ； IOS 1000+正数，安卓-10000
        m_realProductIDMap = new Dictionary<int, DiamondIDItem>();
        // Rows are copied into a list first so the loop below can index them.
        List<ResDiamondEx> listEx = new List<ResDiamondEx>();
        foreach (var item in tableList)
        {
            ResDiamondEx table = item.Value as ResDiamondEx;
            listEx.Add(table);
        }
        // Two staging maps keyed by targetID: one for iOS-tagged rows and one for rows tagged with
        // the current channel. Keeping them apart lets the merge below apply a fixed priority.
        Dictionary<int, DiamondIDItem> tempIOSDic = new Dictionary<int, DiamondIDItem>();
        Dictionary<int, DiamondIDItem> tempAZDic = new Dictionary<int, DiamondIDItem>(); ;
        // Current SDK platform as its enum number. An IDExt equal to it, or to its negative,
        // belongs to this build's channel.
        int platform = (int)Version.Instance.GetCurrentSdkPlatform() ;
        for (int i = 0; i < listEx.Count; i++)
        {
            ResDiamondEx item = listEx[i];
            if (!tempIOSDic.ContainsKey(item.targetID))
            {
                tempIOSDic.Add(item.targetID, new DiamondIDItem());
            }
            if (!tempAZDic.ContainsKey(item.targetID))
            {
                tempAZDic.Add(item.targetID, new DiamondIDItem());
            }

            int ext = 0;
            // Rows whose IDExt is not an integer are skipped. Tags mean: negative is a channel
            // normal ID, kept only when its absolute value is this platform; 0 is the iOS normal
            // ID; 1 is the iOS first-purchase ID; the platform number itself is the channel
            // first-purchase ID. Because 0 and 1 are tested first, a platform number of 0 or 1
            // would land in the iOS slots.
            if (int.TryParse(item.IDExt, out ext))
            {
                if (ext < 0)//安卓
                {
                    if (-ext == platform)
                    {
                        tempAZDic[item.targetID].m_nomalID = item.ID;
                    }
                }
                else if (ext == 0)    //正常
                {
                    tempIOSDic[item.targetID].m_nomalID = item.ID;
                }else if (ext == 1)    //首充
                {
                    tempIOSDic[item.targetID].m_fisrtID = item.ID;
                }
                else if (ext == platform)    //渠道正常
                {
                    tempAZDic[item.targetID].m_fisrtID = item.ID;
                }
                
            }        
        }
        //归并入口表
       foreach(var idNum in m_IDToMoney)
        {
            // One merged entry per priced ID. Empty strings mean no product string was found and
            // are never copied, so a later source overrides a slot only when it actually fills it.
            DiamondIDItem item = new DiamondIDItem();
            if (tempIOSDic.ContainsKey(idNum.Key) && !String.IsNullOrEmpty(tempIOSDic[idNum.Key].m_fisrtID))
            {
                item.m_fisrtID = tempIOSDic[idNum.Key].m_fisrtID;
            }
            if (tempIOSDic.ContainsKey(idNum.Key) && !String.IsNullOrEmpty(tempIOSDic[idNum.Key].m_nomalID))
            {
                item.m_nomalID = tempIOSDic[idNum.Key].m_nomalID;
            }
            if (tempAZDic.ContainsKey(idNum.Key) && !String.IsNullOrEmpty(tempAZDic[idNum.Key].m_fisrtID))
            {
                item.m_fisrtID = tempAZDic[idNum.Key].m_fisrtID;
            }
            if (tempAZDic.ContainsKey(idNum.Key) && !String.IsNullOrEmpty(tempAZDic[idNum.Key].m_nomalID))
            {
                item.m_nomalID = tempAZDic[idNum.Key].m_nomalID;
            }

            // m_realProductIDMap was created fresh above and m_IDToMoney keys are unique, so this
            // Add cannot meet a duplicate.
            m_realProductIDMap.Add(idNum.Key, item);
        }
    }
  
    /// <summary>
    /// Returns the merged product strings for an ID, or null when the map was never built or has no
    /// entry. CDiamond stores the result as diamondEx.
    /// </summary>
    public DiamondIDItem CoverDiamondInfoProductId(int diamondID)
    {
        DiamondIDItem realItem = null;
        if(m_realProductIDMap != null && m_realProductIDMap.ContainsKey(diamondID))
        {
            realItem = m_realProductIDMap[diamondID];
        }
        return realItem;
    }

    /// <summary>
    /// Chooses the table by build: the newer table for TL/VN platforms or the Vietnam locale, the
    /// older table otherwise. It then narrows the row to the DIAMOND_TYPE column, and returns null
    /// when either the row or the column is missing.
    /// </summary>
    public static DiamondInfo GetDiamondInfoByID(int id)
    {
        if(Version.Instance.IsTLPlatform() || Version.Instance.IsVNPlatform())
        {
            DiamondVerNew dvn = (DiamondVerNew)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResDiamondNewList>(id);
            if (dvn != null)
            {
                return GetDiamondInfoByDiamondVer(dvn);
            }
        }
        else if (LocalSys.Instance.IsVn)
        {
            DiamondVerNew dvn = (DiamondVerNew)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResDiamondNewList>(id);
            if (dvn != null)
            {
                return GetDiamondInfoByDiamondVer(dvn);
            }
        }
        else
        {
            DiamondVer dv = (DiamondVer)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResDiamondList>(id);
            if (dv != null)
            {
                return GetDiamondInfoByDiamondVer(dv);
            }
        }
        return null;
    }

    /// <summary>
    /// An ID is open when its row exists and either m_open is 0 or the build is pre-publish; a
    /// missing row counts as closed. Unlike GetDiamondInfoByID it does not check the Vietnam
    /// locale, so with IsVn on a non-TL/VN platform it reads the older table.
    /// </summary>
    public bool CheckOpen(int id)
    {
        if (Version.Instance.IsTLPlatform() || Version.Instance.IsVNPlatform())
        {
            DiamondVerNew dvn = (DiamondVerNew)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResDiamondNewList>(id);
            if (dvn != null)
            {
                if (Version.Instance.m_isPrePublish || dvn.m_open == 0)
                {
                    return true;
                }
            }
        }
        else
        {         
            DiamondVer dv = (DiamondVer)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResDiamondList>(id);
            if (dv != null)
            {
                if (Version.Instance.m_isPrePublish || dv.m_open == 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Gives the VIP points still needed for the next level, scaled by CHARGE_RATE. At the top
    /// level, where there is no row for lv+1, it measures against the current level's threshold
    /// instead. Example: level 3, level 4 needing 1000, 800 earned, rate 5 gives (1000-800)*5 =
    /// 1000, truncated by the int cast.
    /// </summary>
    public static int GetOffNum()
    {
        int lv = VipSys.Instance.GetVipLv();
        int chargeNum = 0;
        if(VipSys.Instance.GetVipByLv(lv+1) == null)
        {
            chargeNum = lv;
        }
        else
        {
            chargeNum = lv+1;
        }
        return (int)((VipSys.Instance.GetVipByLv(chargeNum).pointneed - VipSys.Instance.GetVipExp()) * CHARGE_RATE);
    }

    /// <summary>
    /// Wraps the regional row in a new CDiamond whose prices match the running OS. Returns null
    /// when GetDiamondInfoByID finds nothing; every call builds a fresh object.
    /// </summary>
    public CDiamond GetDiamondByID(int id)
    {
        DiamondInfo info = GetDiamondInfoByID(id);

        if (info == null)
        {
            return null;
        }

        return new CDiamond(info);
    }

    //调用IOS充值的入口函数
    public void BuyIAP(int pID, int activityId = 0)
    {
        // Stored first because SendMsgDiamonOrder and the later result handlers read the ID from
        // this field, not from a parameter.
        m_lastBuyIAPID = pID;
        // diamond is dereferenced in most channel cases below, so pID must name a row in the
        // current regional table.
        CDiamond diamond = GetDiamondByID(pID);

        // Marks the payment as running before any SDK call; the result handlers or
        // ProcessBuyIAPCBEx clear it.
        m_isPaying = true;
        int zoneid = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
        // Builds a JSON string of zone, diamond and role IDs that the channel SDKs receive as
        // callback or extra data. Example: zone 3, ID 5, role 1001 gives
        // {"zid":3,"id":5,"rid":1001}.
        JsonData data = new JsonData();
        data["zid"] = zoneid;
        data["id"] = pID;
        data["rid"] = CAccMgr.Instance.RID;
        ENUM_SDK_PLATFORM sPlatform = Version.Instance.GetCurrentSdkPlatform();
        // VTC builds keep ID 0 but send -1 for every other ID, so pID 5 puts "id":-1 in the JSON.
        // The else branch writes the same value already set above.
        if(sPlatform == ENUM_SDK_PLATFORM.ESP_VTC_android|| sPlatform == ENUM_SDK_PLATFORM.ESP_VTC_ios)
        {
            if (pID == 0)
            {
                data["id"] = pID;
            }
            else
            {
                data["id"] = -1;
            }
            
        }
        else
        {
            data["id"] = pID;
        }
        long curRid = CAccMgr.Instance.RID;
        string curName = CAccMgr.Instance.Name;
        int curLevel = CAccMgr.Instance.Level;
        string callBackUrl =  data.ToJson();
        int curDiamond = PackSys.CreateInstance().GetDiamond(true);
        int vipLevel = VipSys.Instance.GetVipLv();
        string curZoneName = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().name;
        SCGuildInfoRsp info = GuildSys.Instance.getGuildInfo();
        // Guild name falls back to a localized text when the player has no guild info.
        string guildName = "";
        string zoneId = zoneid.ToString();
        if(info == null)
        {
            guildName = TextData.GetText(400501);
        }
        else
        {
            guildName = info.name;
        }

        // Each channel either calls its SDK pay function directly, with amounts derived from
        // diamond.RMB, or calls SendMsgDiamonOrder so the server creates the order first. The last
        // group of cases starts nothing here.
        switch (sPlatform)
        {
            case ENUM_SDK_PLATFORM.ESP_YingyongBao:
            case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
            case ENUM_SDK_PLATFORM.ESP_MSDK_byz:
            case ENUM_SDK_PLATFORM.ESP_MSDK_bayws:
            case ENUM_SDK_PLATFORM.ESP_MSDK_byzhan:
            case ENUM_SDK_PLATFORM.ESP_MSDK_dfzr:
            case ENUM_SDK_PLATFORM.ESP_MSDK_banyws:
                // Passes RMB times 10 as a string, then re-arms the balance check so the next
                // CheckHasLeftMoney queries the remote balance.
                MSDKSys.GetUserInfo((diamond.RMB * 10).ToString());
                m_needCheck = true;
                break;
            case ENUM_SDK_PLATFORM.ESP_UC:
                // Low packages pay directly through the SDK. Others request a server order first,
                // and the reply branch makes the SDK call with the server's sign.
                if(Version.Instance.CheckIsLowPackage())
                {
                    UCSDKSys.UCPay(diamond.RMB, curRid.ToString(), curName, curLevel.ToString(), callBackUrl,"http://203.0.113.10:9005/pay/uc");
                }
                else
                {
                    SendMsgDiamonOrder((int)ENUM_SDK_PLATFORM.ESP_UC);
                }
                
                break;
            case ENUM_SDK_PLATFORM.ESP_LJ:
                // The two amount arguments are RMB scaled by 100 and by 10; for example, RMB 6
                // gives 600 and 60.
                LJSDKSys.LJPay(diamond.RMB * 100, diamond.RMB * 10, callBackUrl);
                break;
            case ENUM_SDK_PLATFORM.ESP_BD:
                // Amount is passed as RMB times 100 in text form; for example, RMB 6 gives "600".
                int bdRMB = diamond.RMB * 100;
                BDSDKSys.BDPay(bdRMB.ToString(), callBackUrl, "http://203.0.113.10:9005/pay/baidu");
                break;
            case ENUM_SDK_PLATFORM.ESP_MI:
                MiSDKSys.MiPay(diamond.RMB, callBackUrl, curDiamond.ToString(), vipLevel.ToString(), curLevel.ToString(), curName, curRid.ToString(), guildName, curZoneName);
                break;
            case ENUM_SDK_PLATFORM.ESP_OPPO:
                OppoSDKSys.oppoPay(diamond.RMB * 100, diamond.RMB * 10, callBackUrl, "http://203.0.113.10:9005/pay/oppo");
                break;
            case ENUM_SDK_PLATFORM.ESP_sogou:
                // This case adds the package version to the JSON and serializes it again, so only
                // its callback data carries a "Version" field.
                data["Version"] = Version.Instance.GetVersion( VersionType.PackageVersion);
                callBackUrl = data.ToJson();
                sogouSDKSys.sogouPay(TextData.GetText(400502), 10, TextData.GetText(400502), diamond.RMB, callBackUrl);
                break;
            case ENUM_SDK_PLATFORM.ESP_qihoo360:
                SendMsgDiamonOrder((int)ENUM_SDK_PLATFORM.ESP_qihoo360);
                break;
            case ENUM_SDK_PLATFORM.ESP_mzw:
                mzwSDKSys.mzwPay(diamond.RMB, m_lastBuyIAPID.ToString(), TextData.GetText(400502), TextData.GetText(400502), callBackUrl);
                break;
            case ENUM_SDK_PLATFORM.ESP_yyh:
                SendMsgDiamonOrder((int)ENUM_SDK_PLATFORM.ESP_yyh);
                break;
            case ENUM_SDK_PLATFORM.ESP_pps:
                ppsSDKSys.ppsPay(diamond.RMB, curRid.ToString(), zoneid.ToString(), callBackUrl);
                break;
            case ENUM_SDK_PLATFORM.ESP_dangle:
                dangleSDKSys.danglePay(diamond.RMB, TextData.GetText(400502), TextData.GetText(400502), callBackUrl, curZoneName, curName);
                break;
            case ENUM_SDK_PLATFORM.ESP_xinlang:
                xinlangSDKSys.sinaPay(diamond.RMB * 100, diamond.name, TextData.GetText(400502), callBackUrl);
                break;
            case ENUM_SDK_PLATFORM.ESP_pptv:
                // Extra data is zone, diamond ID and role joined by underscores; for example, zone
                // 3, ID 5 and role 1001 give "3_5_1001".
                string extraJason = zoneid + "_" + pID+ "_" + CAccMgr.Instance.RID;
                pptvSDKSys.pptvPay(zoneid.ToString(), curRid.ToString(), extraJason, 1, diamond.RMB.ToString(), TextData.GetText(400502));
                break;
            case ENUM_SDK_PLATFORM.ESP_p1767:
            case ENUM_SDK_PLATFORM.ESP_p1767_mc:
            case ENUM_SDK_PLATFORM.ESP_p1767_gp2:
            case ENUM_SDK_PLATFORM.ESP_p1767_XinMa_Android:
                // These channels buy by store product string rather than by price.
                p1767SDKSys.purchase(diamond.ProductID);
                break;
            case ENUM_SDK_PLATFORM.ESP_VTC_android:
            case ENUM_SDK_PLATFORM.ESP_VTC_ios:
                // ID 0 goes through the coin payment call with the price. Any other ID goes
                // through the generic pay call with only the JSON, whose id field was set to -1
                // above.
                if (pID == 0)
                {//需要初始化
                    VTCSDKSys.VTCScoinPayment(callBackUrl, diamond.RMB.ToString());
                }
                else
                {
                    VTCSDKSys.VTCMakePay(callBackUrl);
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_EWan:
                ewanSDKSys.Pay(diamond.RMB, diamond.name, zoneId, callBackUrl);
                break;
            case ENUM_SDK_PLATFORM.ESP_BeldeVio:
                beldevioSDKSys.Pay(diamond.RMB, diamond.name, callBackUrl, "");
                break;
            case ENUM_SDK_PLATFORM.ESP_Ju8868:
                Ju8868SDKSys.Pay(diamond.name, diamond.RMB, callBackUrl, zoneid, curRid.ToString());
                break;

            case ENUM_SDK_PLATFORM.ESP_IPAY:
            case ENUM_SDK_PLATFORM.ESP_vivo:
            case ENUM_SDK_PLATFORM.ESP_lenovo:
            case ENUM_SDK_PLATFORM.ESP_huawei:
            case ENUM_SDK_PLATFORM.ESP_jinli:
            case ENUM_SDK_PLATFORM.ESP_htc:
            case ENUM_SDK_PLATFORM.ESP_kugou:
            case ENUM_SDK_PLATFORM.ESP_coolpad:
            case ENUM_SDK_PLATFORM.ESP_m4399:
            case ENUM_SDK_PLATFORM.ESP_youku:
            case ENUM_SDK_PLATFORM.ESP_wdj:
            case ENUM_SDK_PLATFORM.ESP_anzhi:
            case ENUM_SDK_PLATFORM.ESP_meizu:
            case ENUM_SDK_PLATFORM.ESP_dianxin:
            case ENUM_SDK_PLATFORM.ESP_kaopu:
            case ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing:
            case ENUM_SDK_PLATFORM.ESP_SJoy:
            case ENUM_SDK_PLATFORM.ESP_JRTT:
            case ENUM_SDK_PLATFORM.ESP_leshi:
            case ENUM_SDK_PLATFORM.ESP_kaopuPC:
            case ENUM_SDK_PLATFORM.ESP_Quick:
            case ENUM_SDK_PLATFORM.ESP_PAPA:
            case ENUM_SDK_PLATFORM.ESP_GUOPAN:
            case ENUM_SDK_PLATFORM.ESP_ShouMeng:
            case ENUM_SDK_PLATFORM.ESP_TorraRex:
            case ENUM_SDK_PLATFORM.ESP_MaHua:
            case ENUM_SDK_PLATFORM.ESP_57k:
            case ENUM_SDK_PLATFORM.ESP_sy07073:
            case ENUM_SDK_PLATFORM.ESM_nubia:
            case ENUM_SDK_PLATFORM.ESM_samsung:
            case ENUM_SDK_PLATFORM.ESP_TorraRexRH:
            case ENUM_SDK_PLATFORM.ESP_YeShen:
            case ENUM_SDK_PLATFORM.ESP_TorraRex_iOS:
            case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS:
            case ENUM_SDK_PLATFORM.ESP_TorraRex_iOS_DZSF:
            case ENUM_SDK_PLATFORM.ESP_PelteVo_iOS_XYBY:
            case ENUM_SDK_PLATFORM.ESP_PelteVo_iOS_DSZS:
            case ENUM_SDK_PLATFORM.ESP_7K7K_iOS:
            case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS_DSZMQ:
            case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS_WKZ:

            //韩国谷歌
            case ENUM_SDK_PLATFORM.ESP_Korean_Google:
            case ENUM_SDK_PLATFORM.ESP_Korean_Naver:
            case ENUM_SDK_PLATFORM.ESP_Korean_Tstore:
                // Server order first. SendMsgDiamonOrder opens the wait window, and its reply or
                // the result handlers close it.
                SendMsgDiamonOrder((int)sPlatform);//客户端返回之前要关闭 等待界面
                break;

            //泰国SDK购买
            case ENUM_SDK_PLATFORM.ESP_TianTuo://天拓SDK
            case ENUM_SDK_PLATFORM.ESP_baofeng://暴风SDK
            case ENUM_SDK_PLATFORM.ESP_kuwo://酷我SDK
            case ENUM_SDK_PLATFORM.ESP_zhuoyi://卓易SDK
            case ENUM_SDK_PLATFORM.ESP_boyakenuo://博雅科诺SDK
            case ENUM_SDK_PLATFORM.ESP_TianTuoHD://天拓SDK
            case ENUM_SDK_PLATFORM.ESP_37://37SDK
            case ENUM_SDK_PLATFORM.ESP_kaopuzhushou://靠谱助手SDK
            case ENUM_SDK_PLATFORM.ESP_shoumeng://首盟SDK
            case ENUM_SDK_PLATFORM.ESP_leshiTV://乐视TVSDK
            case ENUM_SDK_PLATFORM.ESP_ccplay://CocCoc共购买
            case ENUM_SDK_PLATFORM.ESP_yygame:
            case ENUM_SDK_PLATFORM.ESP_FenBao:
            case ENUM_SDK_PLATFORM.ESP_p1767ios:
            case ENUM_SDK_PLATFORM.ESP_p1767_XinMa_iOS:
            case ENUM_SDK_PLATFORM.ESP_llSDK:

            //台湾SDK购买 
            case ENUM_SDK_PLATFORM.ESP_ddz_iOS:
            case ENUM_SDK_PLATFORM.ESP_dsznbk_iOS:
            case ENUM_SDK_PLATFORM.ESP_jztg_iOS:
            case ENUM_SDK_PLATFORM.ESP_dxt_iOS:
            case ENUM_SDK_PLATFORM.ESP_fmxyz_iOS:
            case ENUM_SDK_PLATFORM.ESP_qtzj_iOS:
            case ENUM_SDK_PLATFORM.ESP_Samsung_Android:
                break;
        }
        return;
    }

    /// <summary>
    /// Maps a store product string from the iOS library back to a diamond ID. The "_ext" marker
    /// added by SendBuyDiamond is removed before matching, so "p_ext" matches a row whose ProductID
    /// is "p". The unstripped string is queued under that ID so FinishIosPayment can later complete
    /// the exact transaction the store reported.
    /// </summary>
    public void SetIDByProductID(string sPid, string serialNumber)
    {//根据商品ID，找到 钻石ID 通过服务器发送
        bool haveValid = false;
        for (int i = 0; i < m_diamondInfoLs.Count; i++)
        {
            string pid = sPid.Replace("_ext", "");
            if (m_diamondInfoLs[i].ProductID == pid)
            {
                // When several rows match, each gets the string queued and the last match ends up
                // in m_lastBuyIAPID.
                m_lastBuyIAPID = m_diamondInfoLs[i].ID;
                List<string> productList = new List<string>();
                if (m_lastIosProductIDDic.ContainsKey(m_lastBuyIAPID))
                {
                    productList = m_lastIosProductIDDic[m_lastBuyIAPID];
                }
                productList.Add(sPid);
                m_lastIosProductIDDic[m_lastBuyIAPID] = productList;
                haveValid = true;
            }
        }
        // No row matched: the string is logged to the server and passed straight to the library's
        // completion call with its serial number, and no diamond ID is set.
        if(!haveValid)
        {//非法商品ID
            GameRoot.GetGameSystem<CNetSys>().SendImportantLog(new string[] { "Remove Unlegal pid:" + sPid });
            TortadorIAPLib._PurchaseSucceed(sPid, serialNumber);
        }
    }
    //IOS充值专用
    public void HandleBuyIAPCB(bool success)
    {
		// On success, asks the server to credit m_lastBuyIAPID with the channel's receipt data. On
		// failure it only closes the iOS wait window and clears the paying state.
		if (success)
        {
            CSPackageBody body = new CSPackageBody();
            body.diamondBuyByPidReq = new CSDiamondBuyByPidReq();
            int bagId = m_lastBuyIAPID;
            // On TW builds, store ID 3000 is credited as bag 8; for example, m_lastBuyIAPID 3000
            // sends diamond_bagid 8. Every other ID is sent unchanged.
            if (Version.Instance.IsTWPlatform())
            {//由于台湾渠道与正式服 PID 冲突故特殊处理
                if (m_lastBuyIAPID == 3000)
                {
                    bagId = 8;
                }
            }
            body.diamondBuyByPidReq.diamond_bagid = bagId;
            CDiamond diamond = GetDiamondByID(bagId);
            // Unknown bag: returns without sending anything and without clearing m_isPaying.
            if (diamond == null) { return;}
            ENUM_SDK_PLATFORM eSDKPlatform = Version.Instance.GetCurrentSdkPlatform();

			// Only three channel groups attach receipt data. On any other platform the request
			// goes out with just the bag ID.
			switch (eSDKPlatform)
            {
			
                case ENUM_SDK_PLATFORM.ESP_YingyongBao:
                case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
                case ENUM_SDK_PLATFORM.ESP_MSDK_byz:
                case ENUM_SDK_PLATFORM.ESP_MSDK_bayws:
                case ENUM_SDK_PLATFORM.ESP_MSDK_byzhan:
                case ENUM_SDK_PLATFORM.ESP_MSDK_dfzr:
                case ENUM_SDK_PLATFORM.ESP_MSDK_banyws:
                    body.diamondBuyByPidReq.p_id = (int)Version.Instance.GetCurrentSdkPlatform();
                    body.diamondBuyByPidReq.yyb_pay = new yyb_payInfo();
                    body.diamondBuyByPidReq.yyb_pay.openid = CSDKData.m_MSDKData.m_openID;          //用于应用宝支付2.0的用户openid
                    body.diamondBuyByPidReq.yyb_pay.openkey = CSDKData.m_MSDKData.m_openKey;                   //用于应用宝支付2.0的调用凭证
                    if(CSDKData.IsQQLogin())
                    {//玩家使用Q登录方式登录时
                        body.diamondBuyByPidReq.yyb_pay.pay_token = CSDKData.m_MSDKData.m_payToken;                 //用于应用宝支付的凭证，QQ登录时不可为空
                    }
                    else
                    {//玩家使用微信方式登录时
                        body.diamondBuyByPidReq.yyb_pay.pay_token = "";                 //用于应用宝支付的凭证，QQ登录时不可为空
                    }
                    
                    body.diamondBuyByPidReq.yyb_pay.pfkey = CSDKData.m_MSDKData.m_pfKey;              //支付场景分区
                    body.diamondBuyByPidReq.yyb_pay.pf = CSDKData.m_MSDKData.m_pf;                 //支付场景
                    body.diamondBuyByPidReq.pay_way = CSDKData.m_MSDKData.m_PayChannelName;
                    break;
                case ENUM_SDK_PLATFORM.ESP_TianTuo:
                case ENUM_SDK_PLATFORM.ESP_TianTuoHD:
                case ENUM_SDK_PLATFORM.ESP_ddz_iOS:
                case ENUM_SDK_PLATFORM.ESP_dsznbk_iOS:
                case ENUM_SDK_PLATFORM.ESP_jztg_iOS:
                case ENUM_SDK_PLATFORM.ESP_dxt_iOS:
                case ENUM_SDK_PLATFORM.ESP_fmxyz_iOS:
                case ENUM_SDK_PLATFORM.ESP_qtzj_iOS:
                    body.diamondBuyByPidReq.p_id = (int)Version.Instance.GetCurrentSdkPlatform();
                    body.diamondBuyByPidReq.ios_pay = new ios_payInfo();
                    body.diamondBuyByPidReq.ios_pay.Serialnumber = CSDKData.m_TianTuoSDKData.m_serialNumber;
                    body.diamondBuyByPidReq.ios_pay.ReqStr = CSDKData.m_TianTuoSDKData.m_reqStr;
                    body.diamondBuyByPidReq.orderid = CSDKData.m_TianTuoSDKData.m_serialNumber;
                    // Raises ChargeRequestSuc with the diamond ID and serial number before the
                    // request is sent.
                    EventSys.Instance.AddEvent(EEventType.ChargeRequestSuc, diamond.ID, body.diamondBuyByPidReq.ios_pay.Serialnumber);
                    break;
                case ENUM_SDK_PLATFORM.ESP_p1767ios:
                case ENUM_SDK_PLATFORM.ESP_p1767:
                case ENUM_SDK_PLATFORM.ESP_p1767_mc:
                case ENUM_SDK_PLATFORM.ESP_p1767_gp2:
                case ENUM_SDK_PLATFORM.ESP_p1767_XinMa_iOS:
                case ENUM_SDK_PLATFORM.ESP_p1767_XinMa_Android:
					body.diamondBuyByPidReq.p_id = (int)Version.Instance.GetCurrentSdkPlatform();
                    body.diamondBuyByPidReq.yqyx_pay = new yqyx_payInfo();
					int userid = 0;
                    // A non-numeric user id leaves userID at 0 instead of throwing.
                    int.TryParse(CSDKData.m_p1767SDKData.userid,out userid);
					body.diamondBuyByPidReq.yqyx_pay.userID = userid;
                    body.diamondBuyByPidReq.yqyx_pay.authCode = CSDKData.m_p1767SDKData.authCode;
                    string platformType = "";
                    // platformType stays empty on runtimes other than iPhone and Android, such as
                    // the editor.
                    if(Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        platformType = "ios";
                    }
                    else if(Application.platform == RuntimePlatform.Android)
                    {
                        platformType = "android";
                    }
                    body.diamondBuyByPidReq.yqyx_pay.platformType = platformType;
                    body.diamondBuyByPidReq.yqyx_pay.platformOrderId = CSDKData.m_p1767SDKData.platformOrderID;
                   body.diamondBuyByPidReq.orderid = CSDKData.m_p1767SDKData.OrderID;

                    break;
            }
            // The success callback reports the charge with 0 diamonds, clears the purchase ID and
            // paying flag, and on iPhone completes the queued store transaction for the bag.
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_DIAMOND_BUY_PID, body, (SCPackage msg) =>
            {
                // The field is read when the reply arrives, not when the request was sent; if
                // ProcessBuyIAPCBEx ran first it already holds -1.
                DiamondChargeWindow.OnChargeFinish( m_lastBuyIAPID, 0);
                m_lastBuyIAPID = -1;
                Debug.LogError("m_lastBuyIAPID = -1, 001");
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Charge_btn_Gray, null, null);
                m_isPaying = false;
                if(Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    FinishIosPayment(body.diamondBuyByPidReq.diamond_bagid, body.diamondBuyByPidReq.ios_pay.Serialnumber);
                }
            }, true, (SCPackage msg) =>
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Charge_btn_Gray, null, null);
                m_isPaying = false;
                // A repeat-purchase error is handled like success on the store side: on iPhone the
                // queued transaction for the bag is completed. Other errors leave it queued.
                if (msg.head.errno == CS_ERRNO.ERRNO_DIAMOND_REAPEAT_BUY && Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    FinishIosPayment(body.diamondBuyByPidReq.diamond_bagid, body.diamondBuyByPidReq.ios_pay.Serialnumber);
                }
            }, false, false, new CNetSendOption(-1, true, 8000), false, false, null);
        }
        else
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {//ios关闭等待
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
            }
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Charge_btn_Gray, null, null);
            m_isPaying = false;
        }
    }

    /// <summary>
    /// Completes the oldest store product string queued for bagId, so two pending buys of the same
    /// ID finish in the order SetIDByProductID saw them. With nothing queued, or off iPhone, it
    /// does nothing; the serial number is passed on unchanged.
    /// </summary>
    private void FinishIosPayment(int bagId, string serialNumber)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (m_lastIosProductIDDic.ContainsKey(bagId))
            {
                List<string> productList = m_lastIosProductIDDic[bagId];
                if (productList.Count > 0)
                {
                    string pid = productList[0];
                    productList.RemoveAt(0);
                    // Stores the same list object back; the RemoveAt above has already updated it.
                    m_lastIosProductIDDic[bagId] = productList;
                    TortadorIAPLib._PurchaseSucceed(pid, serialNumber);
                }
            }
        }
    }

    /// <summary>
    /// Handles an SDK-side purchase result. On success it sends the ID and RMB to the server as a
    /// log with an empty reply callback. Both outcomes then clear the paying flag and raise
    /// Charge_btn_Gray.
    /// </summary>
    public void CheckBuySdkInfo(bool isSuccess)
    {
        if (isSuccess)
        {
            Debug.LogError("SDK: Buy SUC!");
            CSPackageBody body = new CSPackageBody();
            body.diamondlogReq = new CSdiamondcbLogreq();
            body.diamondlogReq.id = m_lastBuyIAPID;
            CDiamond diamond = GetDiamondByID(m_lastBuyIAPID);
            // When the ID has no diamond, the method returns here, before the reset at the end.
            if (diamond == null) { return; }
            body.diamondlogReq.money = diamond.RMB;
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_DIAMOND_CB_LOG, body, (SCPackage msg) =>
            {                
            }, false, null, true, false, new CNetSendOption(-1, true, 8000), false, false, null);
        }
        m_isPaying = false;
        Debug.LogError("CheckBuySdkInfo......>EEventType.Charge_btn_Gray");
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Charge_btn_Gray, null, null);
    }

    /// <summary>
    /// Only TL platforms send a tracking event. It runs on every server notify; when the ID has no
    /// diamond it logs and returns.
    /// </summary>
    private void PaySuccessTrackEvent(int lastBuyIAPID)
    {
        if(Version.Instance.IsTLPlatform())
        {
            CDiamond diamond = GetDiamondByID(lastBuyIAPID);
            if(diamond == null)
            {
                Debug.LogError("track pay event fail, diamond is null, iapID:" + lastBuyIAPID);
                return;
            }
            RalviLorSDKSys.ralvilorPaySuccessTrackEvent(GetPayDataString(diamond));
        }
    }

    /// <summary>
    /// Formats price;productID;roleID;level, with price being RMB divided by 100. Example: RMB 199,
    /// product "p", role 1001, level 30 gives "1.99;p;1001;30"; the float is formatted with the
    /// current culture. A null diamond gives "-1".
    /// </summary>
    private string GetPayDataString(CDiamond diamond)
    {
        if(diamond == null)
        {
            return "-1";
        }

        float price = (float)((float)diamond.RMB / 100f);
        string pId = diamond.ProductID;
        long rId = CAccMgr.Instance.RID;
        int level = CAccMgr.Instance.Level;

        return price + ";" + pId + ";" + rId + ";" + level;
    }

    /// <summary>
    /// Asks the server to create an order for m_lastBuyIAPID on channel nPid, then passes the
    /// returned order data to that channel's SDK. The wait window opens first; reply branches may
    /// reopen it, and errors close it before showing an error window or a tip.
    /// </summary>
    public void SendMsgDiamonOrder(int nPid)
    {
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2, "");
        CSPackageBody body = new CSPackageBody();
        body.diamondorderReq = new CSDiamondOrderReq();
        body.diamondorderReq.p_id = nPid;
        body.diamondorderReq.diamond_bagid = m_lastBuyIAPID;
        // Every order carries the package version as an integer.
        body.diamondorderReq.ver = Version.Instance.GetPackageVersionInt();
		if (nPid == (int)ENUM_SDK_PLATFORM.ESP_meizu)
		{
			// The stored uid must be numeric: int.Parse throws otherwise, and no order is sent.
			body.diamondorderReq.meizu_uid = int.Parse(CSDKData.m_meizuSDKData.strUID);
		}
        else if (nPid == (int)ENUM_SDK_PLATFORM.ESP_UC || nPid == (int)ENUM_SDK_PLATFORM.ESP_wdj)
        {
            // These two channels send a sign string of key=value pairs. It holds the amount as RMB
            // plus ".00" (RMB 6 gives "6.00") and the same JSON callback data that BuyIAP builds.
            int curZoneId = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
            JsonData data = new JsonData();
            data["zid"] = curZoneId;
            data["id"] = m_lastBuyIAPID;
            data["rid"] = CAccMgr.Instance.RID;
            string callBackUrl = data.ToJson();
            CDiamond diamond = GetDiamondByID(m_lastBuyIAPID);
            if (nPid == (int)ENUM_SDK_PLATFORM.ESP_UC)
            {
                body.diamondorderReq.uc_sign_str = TortaDorString.LinkString("accountId=", CNetSys.Instance.m_strOpenID, "amount=", diamond.RMB + ".00", "callbackInfo=", callBackUrl, "notifyUrl=", CSvrConfigSys.Instance.CallBackUrl, "roleId=", CAccMgr.Instance.RID);
			}
            else if (nPid == (int)ENUM_SDK_PLATFORM.ESP_wdj)
            {
                body.diamondorderReq.wandoujia_sign_str = TortaDorString.LinkString("accountId=", CNetSys.Instance.m_strOpenID, "amount=", diamond.RMB + ".00", "callbackInfo=", callBackUrl, "notifyUrl=", CSvrConfigSys.Instance.CallBackUrl, "roleId=", CAccMgr.Instance.RID);
            }            
        }
        else if (nPid == (int)ENUM_SDK_PLATFORM.ESM_nubia)
        {
            // Attaches the channel's game and user IDs so the server can sign the order.
            body.diamondorderReq.nubia_sign_str = new nubia_sign_info();
            body.diamondorderReq.nubia_sign_str.game_id = CSDKData.m_nubiaSDKData.m_gameId;
            body.diamondorderReq.nubia_sign_str.uid = CSDKData.m_nubiaSDKData.m_userId;
        }
        // The dispatch below mostly tests p_id from the server reply, but several branches near
        // the end test nPid from the request instead.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_DIAMOND_ORDER, body, (SCPackage msg) =>
        {
            if (msg.head.errno == CS_ERRNO.COMMON_SUCCESS)
            {
                int p_Id = msg.body.DiamondorderRsp.p_id;
                // The diamond is looked up again at reply time through m_lastBuyIAPID, so the
                // field must still hold the ordered ID when the reply arrives.
                CDiamond diamond = GetDiamondByID(m_lastBuyIAPID);
                int money = diamond.RMB;
                if ((int)ENUM_SDK_PLATFORM.ESP_IPAY == p_Id || (int)ENUM_SDK_PLATFORM.ESP_leshi == p_Id)
                {
                    string sTrandata = msg.body.DiamondorderRsp.iapppay.Serialnumber;
                    IAppPaySDKSys.IAppPay(sTrandata);
                }
                else if ((int)ENUM_SDK_PLATFORM.ESP_kaopu == p_Id)
                {
                    string sOrderId = msg.body.DiamondorderRsp.kaopu.order;
                    // Amount is the RMB price followed by ".00", along with the zone name, role
                    // name and the server's order id.
                    kaopuSDKSys.pay((money) + ".00", TextData.GetText(400502), "10", GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().name, CAccMgr.Instance.Name, sOrderId);
                }
                else if ((int)ENUM_SDK_PLATFORM.ESP_kaopuPC == p_Id)
                {
                    string sOrderId = msg.body.DiamondorderRsp.kaopu_pc.order;
                    kaopuPCSDKSys.pay((money) + ".00", TextData.GetText(400502), "10", GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().name, CAccMgr.Instance.Name, sOrderId);
                }
                else if ((int)ENUM_SDK_PLATFORM.ESP_jinli == p_Id)
                {
                    jinli_order tw = msg.body.DiamondorderRsp.jinli;
					string out_order_no = tw.out_order_no;
                    string submit_time = tw.submit_time;
					jinliSDKSys.jinliPay(out_order_no, submit_time);
                }
                else if ((int)ENUM_SDK_PLATFORM.ESP_htc == p_Id)
                {
                    htc_order vi = msg.body.DiamondorderRsp.htc;
					string orderid = vi.orderid;
					string userid = "";
					string privateKey = vi.privatekey;
                    // Amount is RMB times 100 in text form, with an empty user id and the diamond
                    // ID as the product argument.
                    int result = money * 100;
					HTCSDKSys.HTCPay(result.ToString(), orderid, userid, m_lastBuyIAPID.ToString(), privateKey);
                }
                else if ((int)ENUM_SDK_PLATFORM.ESP_m4399 == p_Id)
                {                    
                    string orderid = msg.body.DiamondorderRsp.p4399.orderid;
                    m4399SDKSys.m4399Pay(money, orderid);
                }
                else if ((int)ENUM_SDK_PLATFORM.ESP_dianxin == p_Id)
                {         
                    string orderid = msg.body.DiamondorderRsp.dianxin.orderid;
                    dianxinSDKSys.dianxinPay(money.ToString(), orderid);
                }
                else if ((int)ENUM_SDK_PLATFORM.ESP_TorraRex == p_Id)
                {
                    TorraRexSDKSys.Pay(msg.body.DiamondorderRsp.torrarex.orderid,money,diamond.name, "");
                }
                else if((int)ENUM_SDK_PLATFORM.ESP_TorraRex_iOS == p_Id)
                {
                    // Reopens the wait window before handing control to the store SDK.
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 1, "");
                    string orderid = msg.body.DiamondorderRsp.iostorrarex.orderid;
                    string productId = "";
                    // Product choice for the iOS channels: IDs 0 and 1 use fixed product strings
                    // per channel. Other IDs use diamondEx's normal string if the player has
                    // bought that product before, and its first-purchase string otherwise. The
                    // same pattern repeats for each iOS channel below with different fixed
                    // strings.
                    if (diamond.ID == 0)
                    {//钻石一直增加 
                        productId = "com.pj.ds680";
                    }
                    else if (diamond.ID == 1)
                    {
                        productId = "com.pj.ds250";
                    }                 
                    else if (VipSys.Instance.CheckProductEverBuy(diamond.ID))
                    {//如果首充了
                        productId = diamond.diamondEx.m_nomalID;
                    }
                    else
                    {//生成首充订单
                        productId = diamond.diamondEx.m_fisrtID;
                      
                    }
                    TorraRexSDKSys.Pay(diamond.name, money, orderid, productId, CAccMgr.Instance.ZID.ToString() , CNetSys.Instance.getCurZoneNode().name
                       , CAccMgr.Instance.UID.ToString(), CAccMgr.Instance.Name);
                }
                else if ((int)ENUM_SDK_PLATFORM.ESP_TorraRex_iOS_DZSF == p_Id)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 1, "");
                    string orderid = msg.body.DiamondorderRsp.iostorrarex.orderid;
                    string productId = "";
                    if (diamond.ID == 0)
                    {//钻石一直增加 
                        productId = "com.pj.douzhanshengfo680";
                    }
                    else if (diamond.ID == 1)
                    {
                        productId = "com.pj.douzhanshengfo250";
                    }
                    else if (VipSys.Instance.CheckProductEverBuy(diamond.ID))
                    {//如果首充了
                        productId = diamond.diamondEx.m_nomalID;
                    }
                    else
                    {//生成首充订单
                        productId = diamond.diamondEx.m_fisrtID;

                    }
                    TorraRexSDKSys.Pay(diamond.name, money, orderid, productId, CAccMgr.Instance.ZID.ToString(), CNetSys.Instance.getCurZoneNode().name
                       , CAccMgr.Instance.UID.ToString(), CAccMgr.Instance.Name);
                }
                else if ((int)ENUM_SDK_PLATFORM.ESP_JalraNix_iOS == p_Id)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 1, "");
                    string orderid = msg.body.DiamondorderRsp.iossipu.orderid;
                    string productId = "";
                    if (diamond.ID == 0)
                    {//钻石一直增加 
                        productId = "com.sp.zs680";
                    }
                    else if (diamond.ID == 1)
                    {
                        productId = "com.sp.zs250";
                    }
                    else if (VipSys.Instance.CheckProductEverBuy(diamond.ID))
                    {//如果首充了
                        productId = diamond.diamondEx.m_nomalID;

                    }
                    else
                    {//生成首充订单
                        productId = diamond.diamondEx.m_fisrtID;
                    }
                    // Price is passed as text, and the order id is read again from the reply
                    // rather than from the local variable.
                    JalraNixSDKSys.Pay(diamond.name, productId, money.ToString(), msg.body.DiamondorderRsp.iossipu.orderid);
                }
                else if ((int)ENUM_SDK_PLATFORM.ESP_JalraNix_iOS_DSZMQ == p_Id)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 1, "");
                    string orderid = msg.body.DiamondorderRsp.iossipu.orderid;
                    string productId = "";
                    if (diamond.ID == 0)
                    {//钻石一直增加 
                        productId = "com.spnew.zs680";
                    }
                    else if (diamond.ID == 1)
                    {
                        productId = "com.spnew.zs250";
                    }
                    else if (VipSys.Instance.CheckProductEverBuy(diamond.ID))
                    {//如果首充了
                        productId = diamond.diamondEx.m_nomalID;

                    }
                    else
                    {//生成首充订单
                        productId = diamond.diamondEx.m_fisrtID;
                    }
                    JalraNixSDKSys.Pay(diamond.name, productId, money.ToString(), msg.body.DiamondorderRsp.iossipu.orderid);
                }
                else if ((int)ENUM_SDK_PLATFORM.ESP_JalraNix_iOS_WKZ == p_Id)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 1, "");
                    string orderid = msg.body.DiamondorderRsp.iossipu.orderid;
                    string productId = "";
                    if (diamond.ID == 0)
                    {//钻石一直增加 
                        productId = "com.wkz.zs680";
                    }
                    else if (diamond.ID == 1)
                    {
                        productId = "com.wkz.zs250";
                    }
                    else if (VipSys.Instance.CheckProductEverBuy(diamond.ID))
                    {//如果首充了
                        productId = diamond.diamondEx.m_nomalID;

                    }
                    else
                    {//生成首充订单
                        productId = diamond.diamondEx.m_fisrtID;
                    }
                    JalraNixSDKSys.Pay(diamond.name, productId, money.ToString(), msg.body.DiamondorderRsp.iossipu.orderid);
                }
                else if ((int)ENUM_SDK_PLATFORM.ESP_PelteVo_iOS_XYBY == p_Id)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 1, "");
                    string orderid = msg.body.DiamondorderRsp.peltevo.orderid;
                    string productId = "";
                    if (diamond.ID == 0)
                    {//钻石一直增加 
                        productId = "com.dszs.zs680";
                    }
                    else if (diamond.ID == 1)
                    {
                        productId = "com.dszs.zs250";
                    }
                    else if (VipSys.Instance.CheckProductEverBuy(diamond.ID))
                    {//如果首充了
                        productId = diamond.diamondEx.m_nomalID;

                    }
                    else
                    {//生成首充订单
                         productId = diamond.diamondEx.m_fisrtID;
                    }
                    // The order id is passed twice, as two separate arguments to the pay call.
                    PelteVoSDKSys.Pay(diamond.name, diamond.RMB, orderid, CSDKData.m_peltevoSDKData.m_userID, CAccMgr.Instance.Name, orderid, productId);
                }
                else if ((int)ENUM_SDK_PLATFORM.ESP_PelteVo_iOS_DSZS == p_Id)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 1, "");
                    string orderid = msg.body.DiamondorderRsp.peltevo.orderid;
                    string productId = "";
                    if (diamond.ID == 0)
                    {//钻石一直增加 
                        productId = "com.xyby.zs680";
                    }
                    else if (diamond.ID == 1)
                    {
                        productId = "com.xyby.zs250";
                    }
                    else if (VipSys.Instance.CheckProductEverBuy(diamond.ID))
                    {//如果首充了
                        productId = diamond.diamondEx.m_nomalID;

                    }
                    else
                    {//生成首充订单
                        productId = diamond.diamondEx.m_fisrtID;
                    }
                    PelteVoSDKSys.Pay(diamond.name, diamond.RMB, orderid, CSDKData.m_peltevoSDKData.m_userID, CAccMgr.Instance.Name, orderid, productId);
                }
                else if ((int)ENUM_SDK_PLATFORM.ESP_7K7K_iOS == p_Id)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 1, "");
                    string orderid = msg.body.DiamondorderRsp.ios7k7k.orderid;
                    string productId = "";
                    if (diamond.ID == 0)
                    {//钻石一直增加 
                        productId = "com.dszbh.sdw.68";
                    }
                    else if (diamond.ID == 1)
                    {
                        productId = "com.dszbh.sdw.25";
                    }
                    else if (VipSys.Instance.CheckProductEverBuy(diamond.ID))
                    {//如果首充了
                        productId = diamond.diamondEx.m_nomalID;

                    }
                    else
                    {//生成首充订单
                        productId = diamond.diamondEx.m_fisrtID;
                    }
                    // Zone, role and price are turned into strings by concatenating with an empty
                    // string.
                    _7k7kSDKSys.Pay(
                        CAccMgr.Instance.ZID + ""
                        , CAccMgr.Instance.RID + ""
                        , diamond.RMB + ""
                        , productId
                        , diamond.name
                        , orderid
                        , "");
                }
                else if ((int)ENUM_SDK_PLATFORM.ESM_samsung == p_Id)
                {
                    SamsungSDKSys.Pay(msg.body.DiamondorderRsp.samsung.Serialnumber);
                }
                else if ((int)ENUM_SDK_PLATFORM.ESP_TorraRexRH == p_Id)
                {//订单+道具ID +商品名称 + 订单价格 + 玩家Id+等级 + 角色名 + 服务器ID +服务器名
                    string orderid = msg.body.DiamondorderRsp.rhtorrarex.orderid;
                    string Uid = CAccMgr.Instance.RID + "";//当前账户玩家的RoleID
                    string uname = CAccMgr.Instance.Name;//角色名
                    int level = CAccMgr.Instance.Level;//等级
                    lorlano.SCDirServer curZone = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode();//区服务器ID +服务器名
                    string Serverid = curZone.sid + "";
                    string Serverame = curZone.name;
                    string vipLevel = VipSys.Instance.GetVipLv() + "";
                    // Passes the table ID as the item ID, along with role, level, zone and VIP
                    // details gathered just above.
                    TorraRexRHSDKSys.Pay(orderid, money, diamond.ID.ToString(), diamond.name, Uid ,level, uname, Serverid, Serverame, vipLevel);
                }
                else if((int)ENUM_SDK_PLATFORM.ESP_YeShen == p_Id)
                {
                    string orderid = msg.body.DiamondorderRsp.yeshen.orderid;
                    YeShenSDKSys.Pay(money, orderid, diamond.name);
                }
                else if ((int)ENUM_SDK_PLATFORM.ESM_nubia == p_Id)
                {
                    nubia_order nubia = msg.body.DiamondorderRsp.nubia;
                    // All order fields are joined into one string, each followed by ";".
                    NubiaSDKSys.Pay(
                        TortaDorString.LinkString(
                            nubia.nubia_info.amount, ";"
                            , nubia.nubia_info.number, ";"
                            , diamond.RMB, ";"
                            , nubia.nubia_info.product_name, ";"
                            , nubia.nubia_info.product_des, ";"
                            , nubia.nubia_info.cp_order_id, ";"
                            , nubia.cp_order_sign, ";"
                            , nubia.nubia_info.data_timestamp, ";"
                            )
                        );
                }
                else
                {
                    // The remaining channels share role, zone and guild details gathered here;
                    // this is the same set that BuyIAP builds.
                    JsonData data = new JsonData();
                    int zoneId = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
                    data["zid"] = zoneId;
                    data["id"] = m_lastBuyIAPID;
                    data["rid"] = CAccMgr.Instance.RID;
                    long curRid = CAccMgr.Instance.RID;
                    string curName = CAccMgr.Instance.Name;
                    int curLevel = CAccMgr.Instance.Level;
                    string callBackUrl = data.ToJson();
                    int curDiamond = PackSys.CreateInstance().GetDiamond(true);
                    int vipLevel = VipSys.Instance.GetVipLv();
                    string curZoneName = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().name;
                    SCGuildInfoRsp info = GuildSys.Instance.getGuildInfo();
                    string guildName = "";
                    if (info == null)
                    {
                        guildName = TextData.GetText(400501);
                    }
                    else
                    {
                        guildName = info.name;
                    }

                    if ((int)ENUM_SDK_PLATFORM.ESP_vivo == p_Id)
                    {
                        vivo_order vivo = msg.body.DiamondorderRsp.vivo;
                        string orderID = vivo.orderNumber;
                        string accessKey = vivo.accessKey;
                        // Amount is sent as money times 100; for example, money 6 gives 600.
                        vivoSDKSys.vivoPay(orderID, accessKey, TextData.GetText(400502), TextData.GetText(400502), money * 100, curDiamond.ToString(), vipLevel.ToString(), curLevel, guildName, curRid.ToString(), curName, curZoneName, callBackUrl);
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_lenovo == p_Id)
                    {
                        string orderid = msg.body.DiamondorderRsp.lianxiang.orderid;
                        // Amount is money times 100, passed with a fixed numeric argument, the
                        // server order id and the JSON callback data.
                        lenovoSDKSys.lenovoPay(money * 100, 99070, orderid, callBackUrl, "");
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_huawei == p_Id)
                    {
                        string requestId = msg.body.DiamondorderRsp.huawei.requestId;
                        huaweiSDKSys.huaweiPay((money) + ".00", TextData.GetText(400502), TextData.GetText(400502), requestId, callBackUrl, "");
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_qihoo360 == p_Id)
                    {//服务器返回的订单ID
                        string orderid = msg.body.DiamondorderRsp.qihoo.orderid;
                        string app_key = "";//用于计算签名的 key，请务必妥善保管,未用
                        int amount = money * 100;
                        int product_id = 0;
                        // ID 0 is sent to the SDK as product 10; all other IDs are sent unchanged.
                        if (m_lastBuyIAPID == 0)
                        {
                            product_id = 10;
                        }
                        else
                        {
                            product_id = m_lastBuyIAPID;
                        }
                        Qihoo360SDKSys.QihooPay(GameRoot.GetGameSystem<CNetSys>().m_qihooUserID, amount.ToString(), TextData.GetText(400502), product_id.ToString(), app_key, TextData.GetText(400504), curName, curRid.ToString(), callBackUrl, "", orderid);
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_yyh == p_Id)
                    {
                        string orderID = msg.body.DiamondorderRsp.yingyonghui.orderID;
                        string productName = diamond.name;
                        yyhSDKSys.yyhPay(money, productName, orderID, callBackUrl);
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_kugou == p_Id)
                    {
                        string orderid = msg.body.DiamondorderRsp.kugou.orderid;
                        kugouSDKSys.kugouPay(money, orderid, callBackUrl, "");
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_coolpad == p_Id)
                    {
                        string token = GameRoot.GetGameSystem<CNetSys>().m_strToken;
                        string uid = GameRoot.GetGameSystem<CNetSys>().m_strOpenID;
						// Packages older than version 1.5.0 pay through the URL the server
						// generated. Newer ones pass the diamond fields and callback data instead.
						if (Version.GetVersion(Version.Instance.GetVersion(VersionType.PackageVersion)) < Version.GetVersion("1.5.0"))
                        {
                            coolpadSDKSys.CoolPadPay(msg.body.DiamondorderRsp.kupai.genurl, token, uid);   
                        }
                        else
                        {
                            coolpadSDKSys.CoolPadPay(token, uid, diamond.ID, diamond.name, diamond.RMB, callBackUrl);
                        }


                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_youku == p_Id)
                    {
						string orderid = msg.body.DiamondorderRsp.youku.orderid;
						string orderfrom = "";
						// Amount is money times 100 in text form, with the diamond ID as the
						// product argument.
						youkuSDKSys.youkuPay(((money) * 100).ToString(), orderid, m_lastBuyIAPID.ToString(), TextData.GetText(400502), callBackUrl, orderfrom);

                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_meizu == p_Id)
                    {
                        meizu_order meizu = msg.body.DiamondorderRsp.meizu;
						string cp_order_id = meizu.cp_order_id;
						string product_id = meizu.product_id;
						string product_subject = meizu.product_subject;
						string product_body = meizu.product_body;
						string product_unit = meizu.product_unit;
						int buy_amount = meizu.buy_amount;
						string product_per_price = meizu.product_per_price;
						string total_price = meizu.total_price;
						int create_time = meizu.create_time;
						int pay_type = meizu.pay_type;
						string sign = meizu.sign;
						string sign_type = meizu.sign_type;
						int app_id = meizu.app_id;
						string user_info = meizu.user_info;
                        string uid = meizu.uid;
						// Every field comes from the server's signed order, so the client passes
						// them through unchanged.
						meizuSDKsys.meizuPay(cp_order_id, product_id, product_subject, product_body, product_unit, buy_amount, product_per_price, total_price, create_time, pay_type, sign, sign_type, app_id, user_info,uid);
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_SJoy == p_Id)
                    {
                        string Amount = (money).ToString();
                        string Order = msg.body.DiamondorderRsp.xingqu.order;
                        string GoodName = diamond.name;
                        string GoodDetail = string.Empty;
                        string RoleId = CAccMgr.Instance.RID + "";
                        string RoleName = CAccMgr.Instance.Name;
                        string RoleLevel = CAccMgr.Instance.Level + "";
                        lorlano.SCDirServer curZone = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode();
                        string ServerId = curZone.sid + "";
                        string ServerName = curZone.name;
                        SJoySDKSys.SJoyPay(Amount, Order, GoodName, GoodDetail, RoleId, RoleName, RoleLevel, ServerId, ServerName);
                    }
                    else if (ENUM_SDK_PLATFORM.ESP_Quick == (ENUM_SDK_PLATFORM)nPid)
                    {
                        string orderId = msg.body.DiamondorderRsp.quicksdk.order;
                        string productName = diamond.name;
                        string productDesc = string.Empty;
                        string RoleId = CAccMgr.Instance.RID + "";
                        string RoleName = CAccMgr.Instance.Name;
                        string RoleLevel = CAccMgr.Instance.Level + "";
                        lorlano.SCDirServer curZone = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode();
                        string ServerId = curZone.sid + "";
                        string ServerName = curZone.name;
                        string VipLevel = VipSys.Instance.GetVipLv().ToString();
                        // The uid argument is filled with the player's current diamond count.
                        string uid = curDiamond.ToString();
                        quickSDKSys.pay(ServerId, ServerName, RoleName, RoleId, RoleLevel, VipLevel, uid, guildName, orderId, productName, diamond.diamond, money, "100030");//渠道给的商品ID
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_JRTT == p_Id)
                    {
                        string strMoney = (money * 100).ToString();
                        string orderId = msg.body.DiamondorderRsp.jrtt.orderid;
                        JinRiTouTiaoSDKSys.pay(orderId, TextData.GetText(400502), strMoney);
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_leshi == nPid)
                    {
                        leshi_order leshi = msg.body.DiamondorderRsp.leshi;
                        string orderId = leshi.order;
                        string productPrice = money + ".00";
                        string productSubject = TextData.GetText(400502);
                        string productName = diamond.name;
                        string productUnit = "100030";
                        string callBackUrl2 = leshi.callback;
                        LeTVSDKSys.pay(orderId, productPrice, productSubject, productName, productUnit, callBackUrl2);//渠道给的商品ID
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_UC == nPid)
                    {
                        string uc_sign = msg.body.DiamondorderRsp.uc.sign;
                        int curZoneId2 = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
                        string zoneIdStr = curZoneId2 + "";
                        string accountId = GameRoot.GetGameSystem<CNetSys>().m_strOpenID;
                        // Sends the server's sign with the zone, role, amount as money plus ".00",
                        // and the account id.
                        UCSDKSys.UCPay(zoneIdStr, curRid.ToString(), curName, curLevel.ToString(), money + ".00", string.Empty, accountId, uc_sign, callBackUrl);
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_wdj == nPid)
                    {
                        string wdjSign = msg.body.DiamondorderRsp.wandoujia.sign;
                        int curZoneId2 = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
                        string zoneIdStr = curZoneId2 + "";
                        string accountId = GameRoot.GetGameSystem<CNetSys>().m_strOpenID;
                        wdjSDKsys.wdjPay(zoneIdStr, curRid.ToString(), curName, curLevel.ToString(), money + ".00", string.Empty, accountId, wdjSign, callBackUrl);
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_PAPA == p_Id)
                    {
                        papa91_order papa = msg.body.DiamondorderRsp.papa91;
                        string orderid = papa.orderid;
                        string title = TextData.GetText(400700);
                        string PapaOrderID = papa.orderid;
                        int server_id = zoneId;
                        int gateway_id = zoneId;
                        string roleid = curRid.ToString();
                        string rolename = curName;
                        string package_id = m_lastBuyIAPID.ToString();
                        string package_name = diamond.diamond.ToString() + TextData.GetText(400502);

                        // Products 0 and 1 show their table name; others show the diamond count
                        // followed by a localized suffix.
                        if (m_lastBuyIAPID == 0 || m_lastBuyIAPID == 1)
                        {
                            package_name = diamond.name;
                        }
                        string package_price = diamond.RMB.ToString();
                        string url = CSvrConfigSys.Instance.CallBackUrl;
                        string extrainfo = callBackUrl;
                        papaSDKSys.papaPay(title, PapaOrderID, server_id, gateway_id, roleid, rolename, package_id, package_name, package_price, url, extrainfo);
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_GUOPAN == p_Id)
                    {
                        string orderid = msg.body.DiamondorderRsp.guopan.orderid;
                        int server_id = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
                        string server_name = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().name;
                        // The money string is passed twice, once for each price argument, with
                        // fixed product and rate arguments.
                        guopanSDKSys.pay(orderid, "100030", diamond.name, diamond.name, money + ".00", money + ".00", curRid.ToString(), curName, server_id.ToString(), server_name, "10");
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_ShouMeng == nPid)
                    {
                        string orderid = msg.body.DiamondorderRsp.shoumeng.orderid;
                        ShouMengSDKSys.pay(orderid, money, curRid.ToString(), curName.ToString(), CSvrConfigSys.Instance.CallBackUrl, diamond.name, 10, diamond.name, callBackUrl);
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_anzhi == p_Id)
                    {
                        string orderid = msg.body.DiamondorderRsp.anzhi.order;
                        anzhiSDKSys.anzhiPay(orderid, diamond.RMB, diamond.name);
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_MaHua == p_Id)
                    {
                        string orderid = msg.body.DiamondorderRsp.mahuagame.orderid;
                        int server_id = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
                        string server_name = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().name;
                        mahuaSDKSys.Pay(orderid, diamond.ID.ToString(), diamond.name, diamond.RMB.ToString(), callBackUrl, server_id.ToString(), server_name, curRid.ToString(), curName, curDiamond, curLevel.ToString(), vipLevel.ToString(), guildName);
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_Korean_Naver == p_Id || (int)ENUM_SDK_PLATFORM.ESP_Korean_Tstore == p_Id)
                    {
                        string orderid = msg.body.DiamondorderRsp.mahuagame.orderid;
                        int server_id = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
                        string server_name = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().name;
                        string security_key = curRid.ToString();
                        string memo1 = curName;
                        string memo2 = curLevel.ToString();
                    }
                    else if ((int)ENUM_SDK_PLATFORM.ESP_57k == p_Id)
                    {
                        tortador.sy57k_order sHuawei = msg.body.DiamondorderRsp.sy57k;
                        int server_id = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
                        string server_name = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().name;
                        string role_id = CAccMgr.Instance.RID + "";
                        string role_name = CAccMgr.Instance.Name;
                        int role_level = CAccMgr.Instance.Level;
                        string order = sHuawei.orderid;
                        string amount = diamond.RMB.ToString();
                        // Package ID is sent as the table ID plus one; for example, ID 4 gives
                        // "5".
                        int package_id = diamond.ID + 1;
                        string package_name = diamond.name;
                        K57KSDKSys.Pay(order, amount, package_id.ToString(), package_name, callBackUrl, server_id.ToString(), server_name, role_id, role_name, curDiamond.ToString(), curLevel.ToString(), vipLevel.ToString(), guildName);
                    }
                    else if (ENUM_SDK_PLATFORM.ESP_Korean_Google != (ENUM_SDK_PLATFORM)p_Id && ENUM_SDK_PLATFORM.ESP_sy07073 == (ENUM_SDK_PLATFORM)p_Id)
                    {
                        int server_id = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
                        SY07073SDKSys.Pay(msg.body.DiamondorderRsp.sy07073.orderid, server_id.ToString(), diamond.RMB.ToString());
                    }
                }
            }
            else
            {
                // An order error closes the wait window and shows a titled error window; any other
                // failure closes it and shows a plain tip.
                if (msg.head.errno == CS_ERRNO.ERRNO_PAY_ORDER_ERROR)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false);
                    HandleErrorWindow.m_titleStr = TextData.GetText(400010);
                    HandleErrorWindow.m_contentStr = TextData.GetText(400505);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
                }
                else
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false);
                    WindowRoot.ShowTips("buy fail");
                }
            }
        }, null, true, false, null, true, false);
    }

    //支付成功
    public void ProcessBuyIAPCBEx(SCPackage msg)//购买道具
    {
        // Server notice that a purchase was credited. It reports the credited diamond count to the
        // charge window, clears the purchase state and raises Charge_btn_Gray and ChargeSuccess.
        Debug.LogError("ProcessBuyIAPCBEx,productid:" + msg.body.NotifyDiamondRsp.productid);

        PaySuccessTrackEvent(msg.body.NotifyDiamondRsp.productid);

        // productid -1 is handled separately: it calls AddFirstFlush(-1), closes the wait window
        // and resets state, without reporting a charge or raising ChargeSuccess.
        if (msg.body.NotifyDiamondRsp.productid == -1)
        {
            VipSys.Instance.AddFirstFlush(-1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false);
            m_isPaying = false;
            m_lastBuyIAPID = -1;
            return;
        }
        // The ID sent by the server replaces any pending local purchase, so the window is told
        // about the product the server credited.
        m_lastBuyIAPID = msg.body.NotifyDiamondRsp.productid;

        CDiamond diamond = GetDiamondByID(m_lastBuyIAPID);
        // The count shown is diamond_num from the server, not the table value.
        DiamondChargeWindow.OnChargeFinish(m_lastBuyIAPID, msg.body.NotifyDiamondRsp.diamond_num);

        m_lastBuyIAPID = -1;

        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Charge_btn_Gray, null, null);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false);
        m_isPaying = false;
        EventSys.Instance.AddEvent(EEventType.ChargeSuccess,null,null);
    }

    private DiamondInfo GetTableDataByProductID(string productID)
    {

        if (Version.Instance.IsTLPlatform() || Version.Instance.IsVNPlatform())
        {
            Dictionary<object, IExtensible> tableList = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResDiamondNewList>();
            if (tableList == null)
            {
                return null;
            }

            foreach (var item in tableList)
            {
                DiamondVerNew table = item.Value as DiamondVerNew;
                DiamondInfo info = GetDiamondInfoByDiamondVer(table);
                if (info != null && info.ProductID == productID)
                {
                    return info;
                }
            }
        }
        else if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Debug)
        {
            if(LocalSys.Instance.IsVn)
            {
                Dictionary<object, IExtensible> tableList = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResDiamondNewList>();
                if (tableList == null)
                {
                    return null;
                }
                foreach (var item in tableList)
                {
                    DiamondVerNew table = item.Value as DiamondVerNew;
                    DiamondInfo info = GetDiamondInfoByDiamondVer(table);
                    if (info != null && info.ProductID == productID)
                    {
                        return info;
                    }
                }
            }
        }
        else
        {
            Dictionary<object, IExtensible> tableList = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResDiamondList>();
            if (tableList == null)
            {
                return null;
            }
            foreach (var item in tableList)
            {
                DiamondVer table = item.Value as DiamondVer;
                DiamondInfo info = GetDiamondInfoByDiamondVer(table);
                if (info != null && info.ProductID == productID)
                {
                    return info;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Only closes the wait window; m_isPaying stays set until a result handler clears it.
    /// </summary>
    private void HandleBackToGame()
    {
        if(m_isPaying)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false);
        }
    }
    #region 支付宝及余额宝 相关

    /// <summary>
    /// Fetches the already-bought indexes once. m_hasInit is set only in the reply, so a call made
    /// before the reply arrives sends the request again.
    /// </summary>
    private void InitData()
    {
        if (m_hasInit)
        {
            return;
        }

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_DIAMOND_UIINFO, null, (SCPackage msg) =>
        {
            // Replaces the list object with the one from the reply instead of copying into it.
            m_hasBoughtIDLs = msg.body.DiamondUIinfoRsp.f_indexs;
            m_hasInit = true;
        }, null, true, false, new CNetSendOption(-1, true, 8000), false, false, null);
    }

    /// <summary>
    /// Android-only balance check for the MSDK-family channels. It sends a signed GET to the
    /// balance endpoint and converts the balance with HandleCheckRsp. If a product group matches
    /// the amount, it submits that group through ReBuyIAP and passes the server reply to cb; each
    /// gate below returns silently.
    /// </summary>
    public void CheckHasLeftMoney(NetMsgCallBack cb = null)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        if (!CheckNeedCheck())
        {
            return;
        }

        //防止玩家退出支付应用,再回来
        if (!m_needCheck)
        {
            return;
        }

        // Started here but not awaited, so the balance request below goes out at the same time.
        InitData();

        string hostUrl = "https://ysdk.qq.com/mpay/get_balance_m?";
        string finalUrl;
        string appKey = "YOUR_YSDK_APP_KEY";

        string sessionID;
        string sessionType;
        string openKeyOpenId;
        // The login type, from CSDKData.IsQQLogin(), picks the session names and which key is sent
        // as openkey: the pay token in one case and the open key in the other.
        if (CSDKData.IsQQLogin())
        {
            sessionID = "openid";
            sessionType = "kp_actoken";
            openKeyOpenId = "openkey=" + CSDKData.m_MSDKData.m_payToken;
        }
        else
        {
            sessionID = "hy_gameid";
            sessionType = "wc_actoken";
            openKeyOpenId = "openkey=" + CSDKData.m_MSDKData.m_openKey;
        }

        // Session names and the path are URL-encoded before they go into the cookie.
        sessionID = TortaDorTools.GenUrlCode(sessionID);
        sessionType = TortaDorTools.GenUrlCode(sessionType);
        string uriPath = "/mpay/get_balance_m";
        uriPath = TortaDorTools.GenUrlCode(uriPath);

        string openIDStr = "openid=" + CSDKData.m_MSDKData.m_openID;
        string appID = "appid=YOUR_YSDK_APP_ID";
        // Timestamp is the current time plus one.
        string timeStamp = "ts=" + (TimerSys.Instance.GetCurrentDateTime() + 1);
        string pf = "pf=" + CSDKData.m_MSDKData.m_pf;  // q：qq a:微信 
        string pfk = "pfkey=" + CSDKData.m_MSDKData.m_pfKey; //环境参数
        string amt = "zoneid=1";
        WWWForm updateFormData = new WWWForm();

        // The Cookie header carries the session id and type names and the original path.
        string cookie = "session_id=" + sessionID + "; session_type=" + sessionType + "; org_loc=" + uriPath;

        Dictionary<string, string> urlDic = new Dictionary<string, string>();
        urlDic.Add("Cookie", cookie);

        string fromUrl = "/v3/r/mpay/get_balance_m";
        fromUrl = TortaDorTools.GenUrlCode(fromUrl);

        // Query string in fixed order: appid, openid, openkey, pf, pfkey, ts, zoneid. The same
        // string is signed and also sent as the request's query.
        string tempUrl = appID + "&" + openIDStr + "&" + openKeyOpenId + "&" + pf + "&" + pfk + "&" +
            timeStamp + "&" + amt;

        string valueUrl = TortaDorTools.GenUrlCode(tempUrl);
        // The signature base is the method, the encoded path and the encoded query joined by "&".
        // The signed path is the /v3/r form, while the request goes to the shorter path on the
        // host.
        string srcStr = "GET" + "&" + fromUrl + "&" + valueUrl;

        // The HMAC key is the app key followed by "&".
        string secret = appKey + "&";

        // Takes the HMAC-SHA1 of the base string, URL-encodes it and appends it as sig.
        string signValue = TortaDorTools.GenHmacSha1Sign(srcStr, secret);//sid+Openid+openkey; 获取余额
        signValue = TortaDorTools.GenUrlCode(signValue);

        finalUrl = TortaDorString.LinkString(hostUrl, tempUrl, "&sig=", signValue);
        CABLoadSys.Instance.StartWWW(new WWW(finalUrl, null, urlDic), (string txt) =>
        {
            JsonData data = JsonMapper.ToObject(txt);
            // A non-zero ret or a missing balance returns early with m_needCheck still set, so the
            // next call queries again.
            if (!data["ret"].ToString().Equals("0"))
            {
                return;
            }

            if (!TortaDorTools.JsonDataContainsKey(data, "balance"))
            {
                return;
            }
            // Cleared before any buy is attempted; a failed ReBuyIAP sets it again.
            m_needCheck = false;
            // The balance text is parsed as an int; for example, 680 becomes m_leftMoney 68 in
            // HandleCheckRsp.
            int money = int.Parse(data["balance"].ToString());
            HandleCheckRsp(money);
            if (m_leftMoney > 0)
            {
                // HandleCheckRsp has already run AutoSelect once. This call repeats the search and
                // leaves the group it finds in m_bestGroup for ReBuyIAP.
                if (AutoSelect())
                {
                    ReBuyIAP(m_bestGroup, (SCPackage msg1) =>
                    {
                        if (cb != null)
                        {
                            // The caller's callback receives the ReBuyIAP reply; a null cb is
                            // skipped.
                            cb(msg1);
                        }                      
                    });
                }
            }
        });
    }


    /// <summary>
    /// Fills m_IDToMoney and m_diamondInfoLs once, choosing the table like GetDiamondInfoByID
    /// except that the Vietnam locale counts only on the Debug platform. The first row seen for
    /// each ID wins and later rows with the same ID are ignored. On the Debug platform without the
    /// Vietnam locale both stay empty.
    /// </summary>
    private void InitIDToMoneyDic()
    {
        if (m_IDToMoney.Count == 0)
        {
            m_diamondInfoLs.Clear();
            if (Version.Instance.IsTLPlatform() || Version.Instance.IsVNPlatform())
            {
                Dictionary<object, IExtensible> tableList = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResDiamondNewList>();
                foreach (var item in tableList)
                {
                    DiamondInfo info = (DiamondInfo)GetDiamondInfoByDiamondVer((DiamondVerNew)item.Value);
                    // A CDiamond is built only to read the ID and the price for the running OS.
                    CDiamond diamond = new CDiamond(info);
                    if (!m_IDToMoney.ContainsKey(diamond.ID))
                    {
                        m_IDToMoney.Add(diamond.ID, diamond.RMB);
                        // The row is looked up a second time instead of reusing info; both calls
                        // return the same column.
                        m_diamondInfoLs.Add(GetDiamondInfoByDiamondVer((DiamondVerNew)item.Value));
                    }
                }
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Debug)
            {
                if (LocalSys.Instance.IsVn)
                {
                    Dictionary<object, IExtensible> tableList = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResDiamondNewList>();
                    foreach (var item in tableList)
                    {
                        DiamondInfo info = (DiamondInfo)GetDiamondInfoByDiamondVer((DiamondVerNew)item.Value);
                        CDiamond diamond = new CDiamond(info);
                        if (!m_IDToMoney.ContainsKey(diamond.ID))
                        {
                            m_IDToMoney.Add(diamond.ID, diamond.RMB);
                            m_diamondInfoLs.Add(GetDiamondInfoByDiamondVer((DiamondVerNew)item.Value));
                        }
                    }
                }
            }
            else
            {
                Dictionary<object, IExtensible> tableList = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResDiamondList>();
                foreach (var item in tableList)
                {
                    DiamondInfo info = (DiamondInfo)GetDiamondInfoByDiamondVer((DiamondVer)item.Value);
                    CDiamond diamond = new CDiamond(info);
                    if (!m_IDToMoney.ContainsKey(diamond.ID))
                    {
                        m_IDToMoney.Add(diamond.ID, diamond.RMB);
                        m_diamondInfoLs.Add(GetDiamondInfoByDiamondVer((DiamondVer)item.Value));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Passes a localized text to the native iOS library once per session. On other runtimes it
    /// does nothing and leaves the flag unset.
    /// </summary>
    public void InitUnlegalCountry()
    {
        if(m_hasInitUnlegalCountry)
        {
            return;
        }
        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            TortadorIAPLib._InitUnlegalCountry(TextData.GetText(2000514));
            m_hasInitUnlegalCountry = true;
        }
    }

    /// <summary>
    /// Returns the internal list itself, so callers see later changes, and any change they make
    /// affects SetIDByProductID and the group search.
    /// </summary>
    public List<DiamondInfo> GetDiamondLs()
    {
        return m_diamondInfoLs;
    }

    /// <summary>
    /// Returns the live dictionary, which the next search clears and refills.
    /// </summary>
    public Dictionary<int, int> GetBestGroup()
    {
        return m_bestGroup;
    }

    public int GetLeftMoney()
    {
        return m_leftMoney;
    }

    /// <summary>
    /// Divides the reported balance by 10 with integer division (685 becomes 68), the value the
    /// group search compares with table prices. It then runs a search so m_bestGroup is ready.
    /// </summary>
    private void HandleCheckRsp(int pay_coin)
    {       
        m_leftMoney = (int)pay_coin / 10;
        AutoSelect();
    }

    /// <summary>
    /// Tries groups of 1, 2, 3 and 4 products in that order and stops at the first whose prices sum
    /// exactly to m_leftMoney, so smaller groups win. Returns false when there is no balance or
    /// when no group of up to four matches.
    /// </summary>
    public bool AutoSelect()
    {     
        if (m_leftMoney > 0)
        {
            for (int i = 1; i < 5; i++) //不会有一个组合要5个商品的情况
            {
                if (AutoSelectGroup(i))
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool DPAutoSelect()
    {               
        List<IDAndNum> diamonds = new List<IDAndNum>();//购买的2个商品信息
        for (int i = 0; i < m_diamondInfoLs.Count; i++)
        {
            IDAndNum temp = new IDAndNum();
            temp.id = m_diamondInfoLs[i].ID;
            temp.num = Instance.GetDiamondByID(m_diamondInfoLs[i].ID).RMB;
        }

        List<int> outNumList = new List<int>();
        diamonds.Sort((IDAndNum entry1, IDAndNum entry2) =>
        {
            return entry1.num - entry2.num;
        });

        m_bestGroup.Clear();
        return false;
    }

    private bool DPSelect(int leftMoney, List<IDAndNum> diamonds, List<int> outList)
    {
        SortedList tempFlagArray = new SortedList();
        tempFlagArray.Add(leftMoney, leftMoney);
        Dictionary<int, int> dataOption = new Dictionary<int, int>();
        dataOption.Add(leftMoney, -1);
        for (int i = 0; i <= diamonds.Count; i++)
        {
            outList.Add(0);
        }
        while (true)
        {
            if (tempFlagArray.Count == 0)
            {
                return false;//无解
            }
            int flag = (int)tempFlagArray.GetByIndex(tempFlagArray.Count - 1);
            tempFlagArray.RemoveAt(tempFlagArray.Count - 1);
            for (int i = diamonds.Count - 1; i >= 0; i--)
            {
                int temp = flag - diamonds[i].num;
                if (temp < 0)
                {
                    break;
                }
                if (temp == 0)
                {
                    int ooo = temp + diamonds[i].num;
                    outList[i] += 1;

                    while (dataOption.ContainsKey(ooo) && dataOption[ooo] != -1)
                    {
                        outList[dataOption[ooo]] += 1;
                        ooo += diamonds[dataOption[ooo]].num;
                    }
                    return true;
                }
                else
                {
                    if (!dataOption.ContainsKey(temp))
                    {
                        dataOption[temp] = i;
                        tempFlagArray.Add(temp, temp);
                    }

                }

            }
        }
    }

    /// <summary>
    /// A second search with no limit on how many items are used. Products are sorted by price and
    /// CanCost tries counts starting from the most expensive one.
    /// </summary>
    public bool MathAutoSelect()
    {
        List<IDAndNum> diamonds = new List<IDAndNum>();//购买的2个商品信息
        for (int i = 0; i < m_diamondInfoLs.Count; i++)
        {
            // Builds one entry per table row, priced for the running OS.
            IDAndNum temp = new IDAndNum();
            temp.id = m_diamondInfoLs[i].ID;
            temp.num = Instance.GetDiamondByID(m_diamondInfoLs[i].ID).RMB;
            diamonds.Add(temp);
        }
        List<int> outNumList = new List<int>();
        // Ascending sort by price, so the last element is the most expensive.
        diamonds.Sort((IDAndNum entry1, IDAndNum entry2) =>
        {
            return entry1.num - entry2.num;
        });

        m_bestGroup.Clear();
        if (MathSelect(m_leftMoney, diamonds, outNumList))
        {
            for (int i = 0; i < outNumList.Count; i++)
            {
                m_bestGroup.Add(diamonds[diamonds.Count - i - 1].id, outNumList[i]);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// minRate collects running least common multiples of the sorted prices; for example, prices 6,
    /// 30 and 68 give 6, 30 and 1020.
    /// </summary>
    private bool MathSelect(int leftMoney, List<IDAndNum> diamonds, List<int> outNumList)
    {
        List<int> minRate = new List<int>();
        minRate.Add(diamonds[0].num);
        for (int i = 1; i < diamonds.Count; i++)
        {
            minRate.Add(GetMinRate(diamonds[i].num, minRate[minRate.Count - 1]));
        }
        //分支界定
        if (CanCost(diamonds, minRate, leftMoney, diamonds.Count - 1, outNumList))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Depth-first search from index down to 0. At each index it tries the largest count that fits
    /// first and recurses on the remainder with the next cheaper product. On success it appends
    /// counts on the way back out. Example: prices 6 and 30, amount 42, index 1: count 1 leaves 12,
    /// index 0 takes 2 and appends it, then the outer call appends 1, giving [2,1].
    /// </summary>
    private bool CanCost(List<IDAndNum> diamonds, List<int> minRate, int leftMoney, int index, List<int> outNumList)
    {
        // Counts run from the most that fits down to 0, so solutions using more of the expensive
        // product are found first.
        for (int i = leftMoney / diamonds[index].num; i >= 0; i--)
        {
            if (leftMoney - i * diamonds[index].num == 0)
            {
                outNumList.Add(i);
                return true;
            }
            else
            {
                // At index 0 a non-zero remainder has no cheaper product to try, so that count
                // fails.
                if (index > 0)
                {
                    if (CanCost(diamonds, minRate, leftMoney - (i * diamonds[index].num), index - 1, outNumList))
                    {
                        outNumList.Add(i);
                        return true;
                    }
                }
            }

        }
        return false;
    }

    /// <summary>
    /// Least common multiple by Euclid's method, as the product divided by the gcd; for example, 6
    /// and 4 give 24 / 2 = 12, and equal inputs return the value itself. The product is computed in
    /// int before dividing.
    /// </summary>
    private int GetMinRate(int num1, int num2)
    {
        int maxNum;
        int minNum;
        if (num1 > num2)
        {
            maxNum = num1;
            minNum = num2;
        }
        else if (num1 < num2)
        {
            maxNum = num2;
            minNum = num1;
        }
        else
        {
            return num1;
        }
        int begin = minNum * maxNum;
        while (minNum != 0)
        {
            int temp = maxNum % minNum;
            maxNum = minNum;
            minNum = temp;
        }
        return begin / maxNum;
    }

    /// <summary>
    /// Enumerates every ordered tuple of buyProductNum product indexes. It counts from 0 to N^k-1
    /// and reads each count as a k-digit base-N number, most significant digit first. Example: N=3,
    /// k=2, count 5 gives digits 1 and 2, so m_bestGroup becomes one of product 1 and one of
    /// product 2. The same set of products can appear in several tuples, and the first match stays
    /// in m_bestGroup.
    /// </summary>
    private bool AutoSelectGroup(int buyProductNum)
    {        
        int lastIndex = 0;
        // N^k is computed with float Mathf.Pow and cast to int; with N=0 the bound is 0 and the
        // loop does not run.
        for (int CountIndex = 0, CountMax = (int)Mathf.Pow(m_diamondInfoLs.Count, buyProductNum); CountIndex < CountMax; CountIndex++)
        {
            lastIndex = CountIndex;

            m_bestGroup.Clear();
            for (int i = buyProductNum - 1; i >= 0; i--)//buyProductNum必为正
            {
                int temp = (int)Mathf.Pow(m_diamondInfoLs.Count, i);
                int temp2 = lastIndex / temp;
                int id = m_diamondInfoLs[temp2].ID;
                if (m_bestGroup.ContainsKey(id))
                {
                    int num = m_bestGroup[id];
                    m_bestGroup[id] = num + 1;
                }
                else
                {
                    m_bestGroup.Add(id, 1);
                }
                // Removes the digit just read so the next, lower digit can be taken by division.
                lastIndex -= temp * temp2;
            }
            // Matches on m_IDToMoney prices only, without the reward calculation of the public
            // CheckCanBuy overload.
            if (CheckCanBuy(m_bestGroup))
            {
                return true;
            }
        }
        return false;
    }

    //检查该组合，总价，总钻石，返利钻石
    public bool CheckCanBuy(out int totalMoney, out int totalDiamond, out int rewardDiamond, Dictionary<int, int> selectDic)
    {
        // Totals a group for display: money, total diamonds and reward diamonds. Unknown IDs and
        // zero counts are skipped. When a product appears more than once and is not in
        // m_hasBoughtIDLs, one unit gets the first-purchase reward and the rest get the normal
        // reward. Example: RMB 30, 300 diamonds, first reward 300, normal reward 30, count 2,
        // never bought gives money 60, diamonds 600 + 330 = 930 and reward 330.
        totalMoney = 0;
        totalDiamond = 0;
        rewardDiamond = 0;

        foreach (var c in selectDic)//id, num
        {
            CDiamond diamond = GetDiamondByID(c.Key);
            if (diamond == null)
            {
                continue;
            }
            int num = c.Value;
            if (num == 0)
            {//该组合某种商品为0个
                continue;
            }
            totalMoney += diamond.RMB * num;
            if (c.Value > 1 && !m_hasBoughtIDLs.Contains(c.Key))
            {//首充计算 因为首充必买一次
                totalDiamond += diamond.diamond + diamond.fRewardnum;
                rewardDiamond += diamond.fRewardnum;
                num--;
            }

            totalDiamond += (diamond.diamond + (int)diamond.norRewardnum) * num;
            rewardDiamond += (int)diamond.norRewardnum * num;
        }
        // The group is accepted only if its money equals m_leftMoney exactly.
        return totalMoney == m_leftMoney;
    }

    //是否是该组合
    private bool CheckCanBuy(Dictionary<int, int> selectDic)//组合价格要与服务器的值匹配
    {
        // Sums price times count over IDs known to m_IDToMoney; unknown IDs add nothing. Example:
        // {5:2, 7:1} priced 30 and 8 gives 68, which must equal m_leftMoney.
        int sum = 0;
        foreach (var c in selectDic)
        {
            if (m_IDToMoney.ContainsKey(c.Key))
            {
                sum += m_IDToMoney[c.Key] * c.Value;
            }
        }
        return sum == m_leftMoney;
    }

    public void ReBuyIAP(Dictionary<int, int> selectDic, NetMsgCallBack cb)
    {
        //数据发送给服务器
        CSPackageBody body = new CSPackageBody();
        // The group is sent as a flat list with each ID repeated by its count, so {5:2, 7:1}
        // becomes 5,5,7.
        body.diamondReBuyReq = new CSDiamondReBuyReq();

        foreach (var c in selectDic)
        {
            for (int i = 0; i < c.Value; i++)
            {
                body.diamondReBuyReq.diamond_bags.Add(c.Key);
            }
        }
        CMSDKData sdkData = CSDKData.m_MSDKData;
        body.diamondReBuyReq.p_id = (int)Version.Instance.GetCurrentSdkPlatform();
        body.diamondReBuyReq.yyb_pay = new yyb_payInfo();
        body.diamondReBuyReq.yyb_pay.openid = sdkData.m_openID;          //用于应用宝支付2.0的用户openid
        body.diamondReBuyReq.yyb_pay.openkey = sdkData.m_openKey;                   //用于应用宝支付2.0的调用凭证
        // Unlike HandleBuyIAPCB, the pay token is sent whatever the login type.
        body.diamondReBuyReq.yyb_pay.pay_token = sdkData.m_payToken;                 //用于应用宝支付的凭证，QQ登录时不可为空
        body.diamondReBuyReq.yyb_pay.pfkey = sdkData.m_pfKey;              //支付场景分区
        body.diamondReBuyReq.yyb_pay.pf = sdkData.m_pf;                 //支付场景
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_DIAMOND_REBUY, body, (SCPackage msg) =>
        {
            // Success zeroes the balance before calling cb; cb is called without a null check, so
            // it must not be null.
            m_leftMoney = 0;
            //此时告诉服务器处理完毕
            cb(msg);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charge_succese_ui_window, true, 1, "");
        }, ()=> 
        {
            // Failure re-arms the balance check, so the next CheckHasLeftMoney reads the balance
            // again.
            m_needCheck = true;
        }, true, false, null);
    }

    /// <summary>
    /// Asks the server whether this diamond may be bought now, and runs sucCb only from the success
    /// callback. Used before buying product 0, and product 1 when Product1IsYueka holds.
    /// </summary>
    public void CheckCanBuy(int diamondID,System.Action sucCb)//1：玩家正在充值中
    {
        CSPackageBody body = new CSPackageBody();
        body.diamondrepeatedReq = new CSDiamondRepeatedReq();
        body.diamondrepeatedReq.id = diamondID;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_DIAMOND_REPEATE, body, (SCPackage msg) =>
        {
            sucCb();
        });
    }

    public void CheckCanBuy(int price,  System.Action<bool> cb)
    {
        // A null callback returns before anything is sent.
        if (cb == null)
        {
            return;
        }
        // Prices above 30 are allowed at once without asking the server; for lower prices the
        // server decides, and can_pay == 1 means yes.
        if (price > 30)
        {
            cb(true);
            return;
        }
        CSPackageBody body = new CSPackageBody();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_DIAMOND_IOS_SMALL_PAY, body, (SCPackage msg) =>
        {
            //服务器处理中不同意再次购买  
            cb(msg.body.iosSmallPayRsp.can_pay == 1);
        });
    }

    /// <summary>
    /// True exactly for the seven MSDK-family platforms that BuyIAP handles with the user-info
    /// call; this gates CheckHasLeftMoney.
    /// </summary>
    public bool CheckNeedCheck()
    {//微信登录时有24小时免密
        ENUM_SDK_PLATFORM sPlatform = Version.Instance.GetCurrentSdkPlatform();
        return sPlatform == ENUM_SDK_PLATFORM.ESP_YingyongBao || sPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_DFWS
                       || sPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_byz || sPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_bayws
                       || sPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_byzhan || sPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_dfzr
                                                             || sPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_banyws;
    }
    #endregion

    /// <summary>
    /// Asks the server whether the player may buy and continues with the CDiamond overload only on
    /// success. An unknown ID or a refused request stops here, at most with a log line.
    /// </summary>
    public void SendBuyDiamond(int id, Action cb = null)
    {
        CDiamond diamondItem = GetDiamondByID(id);
        if(diamondItem == null)
        {
            return;
        }
        // 通知服务器是否可以购买对应的钻石 和check账户余额
        WindowRoot.SendNetRequest_GetCode(CS_CMD.CS_LOGIC_CMD_PLAYER_CAN_BUY, null, (SCPackage msg) =>
        {
            SendBuyDiamond(diamondItem, cb);
        }
        , (CS_ERRNO err) =>
        {
            Debug.LogError("CS_LOGIC_CMD_PLAYER_CAN_BUY return " + err);
        }, true, false, true);
    }

    /// <summary>
    /// Starts a purchase by runtime and channel: VTC builds, the two p1767 iOS channels, other
    /// iPhone builds through the iOS store library, Android through BuyIAP, and the Windows editor
    /// through a GM command. On Android and the p1767 channels, product 0, and product 1 when
    /// Product1IsYueka holds, wait for the server repeat check; VTC builds gate only product 0.
    /// </summary>
    public void SendBuyDiamond(CDiamond diamondItem, Action cb = null)
    {
        string PurchaseIdentify = "";

        // 首充不是钻石被锁，并且不是台湾包
        if (1 == diamondItem.ID && VipSys.Instance.GetYueKaState() > 3 && !Version.Instance.IsTWPlatform() && !Version.Instance.CheckIsPrePublish())
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(7214);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
            return;
        }

        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_ios || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_android)
        {
            // cb runs before the purchase starts, not after it completes.
            if (cb != null)
            {
                cb();
            }

            int diamondID = diamondItem.ID;
            if(diamondID ==0)
            {
                Instance.CheckCanBuy(diamondID, () => {
                    Instance.BuyIAP(diamondID);
                });
            }
            else
            {
                Instance.BuyIAP(diamondID);
            }
            return;
        }
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767ios)
        {
            if (cb != null)
            {
                cb();
            }
            Instance.m_lastBuyIAPID = diamondItem.ID;
            Debug.Log("ready to purchase " + diamondItem.ProductID);
            // The store string gets "_ext" when perDayGive is 0 and the product was never bought,
            // so "p" becomes "p_ext"; SetIDByProductID strips it again when the store reports
            // back.
            PurchaseIdentify = diamondItem.ProductID;
            if (diamondItem.perDayGive == 0 && !VipSys.Instance.CheckProductEverBuy(diamondItem.ID))
            {
                PurchaseIdentify += "_ext";
            }
            // The lambda captures PurchaseIdentify, so the suffixed string is the one bought after
            // the repeat check.
            if (diamondItem.ID == 0 || (diamondItem.ID == 1 && Instance.Product1IsYueka()))
            {
                Instance.CheckCanBuy(diamondItem.ID, () => {
                    p1767SDKSys.purchase(PurchaseIdentify);
                });
            }
            else
            {
                p1767SDKSys.purchase(PurchaseIdentify);
            }
            Debug.Log("can purchase " + diamondItem.ProductID);
            // The wait window opens right after the call, even if the purchase is still waiting on
            // the repeat check.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2, "");
            return;
        }

        // Same flow as the branch above, for the XinMa iOS channel.
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767_XinMa_iOS)
        {
            if (cb != null)
            {
                cb();
            }
            Instance.m_lastBuyIAPID = diamondItem.ID;
            Debug.Log("ready to purchase " + diamondItem.ProductID);
            PurchaseIdentify = diamondItem.ProductID;
            if (diamondItem.perDayGive == 0 && !VipSys.Instance.CheckProductEverBuy(diamondItem.ID))
            {
                PurchaseIdentify += "_ext";
            }
            if (diamondItem.ID == 0 || (diamondItem.ID == 1 && Instance.Product1IsYueka()))
            {
                Instance.CheckCanBuy(diamondItem.ID, () => {
                    p1767SDKSys.purchase(PurchaseIdentify);
                });
            }
            else
            {
                p1767SDKSys.purchase(PurchaseIdentify);
            }
            Debug.Log("can purchase " + diamondItem.ProductID);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2, "");
            return;
        }

        // Native iOS path: m_lastBuyIAPID is set first so HandleBuyIAPCB can credit it; cb is not
        // called on this path.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Instance.m_lastBuyIAPID = diamondItem.ID;
            PurchaseIdentify = diamondItem.ProductID;
            // If the library refuses purchases, nothing is bought, but the wait window below still
            // opens.
            if (TortadorIAPLib._CanPurchase())
            {
                if (diamondItem.perDayGive == 0 && !VipSys.Instance.CheckProductEverBuy(diamondItem.ID))
                {
                    PurchaseIdentify += "_ext";
                }
                ENUM_SDK_PLATFORM sPlatform = Version.Instance.GetCurrentSdkPlatform();
                // Sub-channels change the store string after the "_ext" step. Some append a suffix
                // ("p_ext" becomes "p_ext_jztg"); others replace the shared dotted segment with
                // their own.
                if (sPlatform == ENUM_SDK_PLATFORM.ESP_jztg_iOS)
                {
                    PurchaseIdentify += "_jztg";
                }
                else if(sPlatform == ENUM_SDK_PLATFORM.ESP_dxt_iOS)
                {
                    PurchaseIdentify = PurchaseIdentify.Replace("ralvetor.dszn", "dxt");
                }
                else if (sPlatform == ENUM_SDK_PLATFORM.ESP_fmxyz_iOS)
                {
                    PurchaseIdentify = PurchaseIdentify.Replace("ralvetor.dszn", "fmxyz");
                }
                else if (sPlatform == ENUM_SDK_PLATFORM.ESP_qtzj_iOS)
                {
                    PurchaseIdentify = PurchaseIdentify.Replace("ralvetor.dszn", "qtzj");
                }
                else if (sPlatform == ENUM_SDK_PLATFORM.ESP_dsznbk_iOS)
                {
                    PurchaseIdentify += "_dsznbk";
                }
                else if (sPlatform == ENUM_SDK_PLATFORM.ESP_ddz_iOS)
                {
                    PurchaseIdentify += "_ddz";
                }
                TortadorIAPLib._BuyIAP(PurchaseIdentify);
            }
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2, "");

        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if (cb != null)
            {
                cb();
            }
            int diamondID = diamondItem.ID;

            // Android ends in BuyIAP, which picks the channel's pay call.
            if (diamondID == 0 || (diamondID == 1 && Instance.Product1IsYueka()))
            {
                Instance.CheckCanBuy(diamondID, () => {
                    Instance.BuyIAP(diamondID);
                });
            }
            else
            {
                Instance.BuyIAP(diamondID);
            }           
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)//用于测试钻石购买流程
        {
            // Editor testing: a GM command credits the diamond on the server, and the reply
            // reports the table diamond count to the charge window without any SDK.
            CSPackageBody body = new CSPackageBody();
            body.gmExecute = new CSGMExecute();
            body.gmExecute.cmd = "buy_diamond";
            body.gmExecute.args = diamondItem.ID.ToString();
            Instance.m_lastBuyIAPID = diamondItem.ID;
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GM_EXECUTE, body, (SCPackage msg) =>
            {
                CDebug.Log("GM SendMessage success!");
                DiamondChargeWindow.OnChargeFinish(m_lastBuyIAPID, diamondItem.diamond);
            }, null, true, false, true);
        }
        
    }
    /// <summary>
    /// Price and reward fields come from the IOS block on iPhone and from the AZ block on every
    /// other runtime, including the editor. The constructor also attaches the merged product
    /// strings through CIAPSys.Instance.
    /// </summary>
    public class CDiamond
    {
        public int ID;            //商品ID
        public string name;          //商品名
        public string icon;
        public int RMB;         //商品价格
        public int diamond;      //购买这个物品得到的钻石总数
        public int fRewardnum;           //钻石对应的礼券数
        public int norRewardnum;
        public int showRank;
        public int perDayGive;
        public string ProductID;//苹果商品ID
        public int gifts_id;
        public int PublicGiftsID;
        public int Rewardnum;//首次购买时获得的礼卷数量
        public string Describe;
        public string itemIcon;
        public DiamondIDItem diamondEx;
        public CDiamond(DiamondInfo info)
        {
            ID = info.ID;
            name = info.name;
            icon = info.icon;
            perDayGive = info.perDayGive;
            ProductID = info.ProductID;
            gifts_id = info.gifts_id;
            PublicGiftsID = info.PublicGiftsID;
            Rewardnum = info.Rewardnum;
            Describe = info.Describe;
            itemIcon = info.itemicon;

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                InitByDiamondItem(info.IOS);
            }
            else
            {
                InitByDiamondItem(info.AZ);
            }
            // Null when the product map is not built yet or has no entry for this ID. The iOS
            // channel branches of SendMsgDiamonOrder read it for IDs other than 0 and 1.
            diamondEx = CIAPSys.Instance.CoverDiamondInfoProductId(this.ID);
        }

        private void InitByDiamondItem(DiamondItem item)
        {
            RMB = item.RMB;
            diamond = item.diamond;
            fRewardnum = item.fRewardnum;
            norRewardnum = item.norRewardnum;
            showRank = item.showRank;
        }
    }

    /// <summary>
    /// Defaults to empty strings so the merge in InitProductIDMap can spot an unset slot with
    /// String.IsNullOrEmpty.
    /// </summary>
    public class DiamondIDItem
    {
        public string m_fisrtID;//首充IOS包对应的editor中物品ID
        public string m_nomalID;//首充以后IOS包对应的editor中物品ID
        public DiamondIDItem()
        {
            m_fisrtID = "";
            m_nomalID = "";
        }
    }


    /// <summary>
    /// 物品id和购买数量pair
    /// </summary>
    public class IDAndNum
    {
        public int id; 	//物品id
        /// <summary>
        /// In MathAutoSelect this field holds the product's RMB price, not a purchase count.
        /// </summary>
        public int num;	//购买数量
    }
}
