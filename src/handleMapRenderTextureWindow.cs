/*
 * Drives a minimap: once the scene type is known, it picks world-space bounds and a map texture,
 * then converts world positions into UI positions on that texture. A dedicated camera renders this
 * window's layer into a RenderTexture, which is handed to the DradeRaZhuang window once that
 * window exists. Each frame, Update moves the map under the player, rotates the player arrow every
 * third frame and moves world boss markers every sixth frame. Team and world boss events,
 * registered in CreateWindow, create, show, hide and place pooled marker objects. Opening the
 * window starts the setup coroutines, and closing it gives back the camera layer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HandleMapRenderTextureWindow : WindowRoot
{
    /// <summary>
    /// Created at field initialisation as 128x128 with a 24-bit depth buffer, and used both as
    /// renderCam's target and as the texture given to the DradeRaZhuang window, so both show the
    /// same image.
    /// </summary>
    public RenderTexture renderTexture = new RenderTexture(128, 128, 24);
    
    //////////////////////////////////////////////////////////////////////////
    //地图边界
    readonly Vector3 v3WangCheng_LeftBottom = new Vector3(-46, 1, -41);
    /// <summary>
    /// Each scene's bounds are a left-bottom and right-top pair; SetUILocalPosition reads only x
    /// and z, so the y value of 1 has no effect. These WangCheng bounds serve both the own and the
    /// enemy WangCheng scene types.
    /// </summary>
    readonly Vector3 v3WangCheng_RightTop = new Vector3(232, 1, 243);

    readonly Vector3 v3BianJing_LeftBottom = new Vector3(-12, 1, -9);
    readonly Vector3 v3BianJing_RightTop = new Vector3(176, 1, 180);
    readonly Vector3 v3HuaGuoShan_LeftBottom = new Vector3(-4, 1, -10);
    readonly Vector3 v3HuaGuoShan_RightTop = new Vector3(90, 1, 85);
    readonly Vector3 v3BangPaiLingDi_LeftBottom = new Vector3(8, 1, 9);
    readonly Vector3 v3BangPaiLingDi_RightTop = new Vector3(87, 1, 90);
    readonly Vector3 v3YouMingZhiJie_LeftBottom = new Vector3(-21, 1, -18);
    readonly Vector3 v3YouMingZhiJie_RightTop = new Vector3(147, 1, 155);
    readonly Vector3 v3NanTianMen_LeftBottom = new Vector3(-130,1,-100);
    readonly Vector3 v3NanTianMen_RightTop = new Vector3(255,1,278);

    
    /// <summary>
    /// Holds -1 when no layer is held; PushBackCameraLayer only returns a layer to the window
    /// manager when this differs from -1.
    /// </summary>
    int camLayer = -1;

    Camera renderCam;

    Transform mapRoot;
    Transform map;
    /// <summary>
    /// Copied from one of the bound pairs above by SetValueOnSceneType; until then both are zero
    /// vectors.
    /// </summary>
    Vector3 v3Cur_LeftBottom;
    Vector3 v3Cur_RightTop;

    readonly float uiMapWidth = 256;

    //地图资源
    Camera uiCam;
    Transform transMapTexture;
    /// <summary>
    /// Stays null until SetValueOnSceneType matches a scene type; SetMapTexture waits on it and
    /// UpdateMapPosition skips while it is null.
    /// </summary>
    string mapName;

    //玩家方向
    DradeRaZhuangWindow jxzWin;
    /// <summary>
    /// Frame divisor: with 3, UpdatePlayerDirection runs on frames where Time.frameCount is 3, 6, 9
    /// and so on.
    /// </summary>
    int playerUIUpdateRate = 3;

    //特殊地图
    bool isBPLDorYMZJ;

    //地图类型
    MapEnum curOpenMapIndex;

    #region 好友队伍位置信息

    Transform mapItemPrefab;
    #endregion

    #region 世界BOSS
    Transform wrdBossPrefab;
    int updateWorldBossRate = 6;
    /// <summary>
    /// Both dictionaries share keys: dictBoss holds the marker object and dictBossState whether
    /// UpdateWorldBossPosition should move it.
    /// </summary>
    Dictionary<RTObjectID, GameObject> dictBoss = new Dictionary<RTObjectID, GameObject>();
    Dictionary<RTObjectID, bool> dictBossState = new Dictionary<RTObjectID, bool>();
    #endregion

    #region 关系链
    /// <summary>
    /// Number of friend markers left active by the last ShowFriendUI pass; the next pass uses it to
    /// decide which pooled markers to switch on or off.
    /// </summary>
    int curMapFriendCnt = 0;
    List<Transform> transFriendList = new List<Transform>();
    #endregion

    /// <summary>
    /// UI-space span used to shift the whole map texture; inside SetUILocalPosition these fields
    /// are reached through this, because locals of the same name hold the world-space span.
    /// </summary>
    int mapWidth = 1000;
    int mapHeight = 1000;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail(open);
        }
        else
        {
            // On close the camera layer is returned, so a later open starts with camLayer at -1.
            PushBackCameraLayer();
        }
    }

    #region push back camera
    void PushBackCameraLayer()
    {
        if (camLayer != -1)
        {
            TortaDorWindowMgr.Instance.RevertUnusedLayer(camLayer);
        }
        // Reset even when nothing was returned, so a second close cannot hand the same layer back
        // twice.
        camLayer = -1;
    }
    #endregion

    void InitWindowDetail(bool needRefresh)
    {
        if (needRefresh)
        {
            // Must run first, because the coroutines and the deferred action below read renderCam,
            // map and transMapTexture, which are set here.
            SetUIElement();
            // Cleared so that SetMapTexture and UpdateMapPosition wait for the new scene's map
            // instead of reusing the previous one.
            mapName = null;
            StartCoroutine(SetValueOnSceneType());
            // Camera setup and texture loading go through TimerSys with a frame count of 1 instead
            // of running inline; SetMapTexture still waits on mapName inside its own coroutine.
            TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
            {
                SetupRenderCamera();
                StartCoroutine(SetMapTexture());
                StartCoroutine(SetDradeRaZhuangRenderTexture());
            }, 1);
            return; 
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Both team events share one handler; UpdateFriendUI tells them apart by eventId.
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshTeam, UpdateFriendUI);
        EventSys.Instance.AddHander(EEventType.UI_Msg_UpdateTeamData, UpdateFriendUI);
        EventSys.Instance.AddHander(EEventType.MiniMap_WorldBoss_Show, ShowWorldBoss);
        EventSys.Instance.AddHander(EEventType.MiniMap_WorldBoss_Hide, HideWorldBoss);
    }
    
    void SetUIElement()
    {
        renderCam = GetTrans("UIMiniMapCamera").gameObject.GetOrAddComponent<Camera>();

        mapRoot = GetTrans("minimap_root");
        // map and transMapTexture point at the same transform; world boss markers and friend
        // markers are both parented under it, so they move with the map when its parent is
        // shifted.
        map = GetTrans("SrcMapTexture");
        transMapTexture = GetTrans("SrcMapTexture");

        mapItemPrefab = GetTrans("map_prefab");
        wrdBossPrefab = GetTrans("wrd_boss_prefab");
    }

    void SetupRenderCamera()
    {     
        // The camera renders only the layer this window sits on, into renderTexture, which is
        // later handed to the DradeRaZhuang window.
        renderCam.cullingMask = 1 << this.m_currentTrans.gameObject.layer;

        renderCam.targetTexture = renderTexture;
    }

    #region debug camrera image 
    /// <summary>
    /// Debug capture: renders renderCam once, copies its target into an RGB24 texture and writes it
    /// as camera_image.png under the persistent data path, replacing any earlier file of that name.
    /// </summary>
    void GetTextureToPng()
    {
        // The Render Texture in RenderTexture.active is the one
        // that will be read by ReadPixels.
        RenderTexture currentActiveRT = RenderTexture.active;
        RenderTexture.active = renderCam.targetTexture;

        // Render the camera's view.
        renderCam.Render();

        // Make a new texture and read the active Render Texture into it.
        Texture2D image = new Texture2D(renderCam.targetTexture.width, renderCam.targetTexture.height, TextureFormat.RGB24, false);
        image.ReadPixels(new Rect(0, 0, renderCam.targetTexture.width, renderCam.targetTexture.height), 0, 0);
        image.Apply();

        // Replace the original active Render Texture.
        RenderTexture.active = currentActiveRT;

        byte[] bytes = image.EncodeToPNG();

        System.IO.File.WriteAllBytes(Application.persistentDataPath + "/camera_image.png", bytes);
    }
    #endregion

    #region 聚贤庄
    /// <summary>
    /// Hands over the very renderTexture that SetupRenderCamera assigns as the camera target, so
    /// the other window displays whatever renderCam draws.
    /// </summary>
    IEnumerator SetDradeRaZhuangRenderTexture()
    {
        DradeRaZhuangWindow jxz = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.juxianzhuang_ui_window) as DradeRaZhuangWindow;
        // The DradeRaZhuang window may be created after this one, so this polls each frame until it
        // exists.
        while (TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.juxianzhuang_ui_window) as DradeRaZhuangWindow == null)
        {
            yield return null;
        }
        jxz = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.juxianzhuang_ui_window) as DradeRaZhuangWindow;
        if (jxz != null && renderTexture != null)
        {
            jxz.SetMiniMapRenderTexture(renderTexture);
        }
    }
    #endregion

    #region map setup

    IEnumerator SetValueOnSceneType()
    {        
        isBPLDorYMZJ = false;
        curOpenMapIndex = MapEnum.None;
        mapName = null;
        // Waits until SceneManager exists and reports a real scene type, because None and Max are
        // treated as not yet resolved.
        while (SceneManager.Instance == null || (SceneManager.Instance.m_curSceneType == SceneType.None || SceneManager.Instance.m_curSceneType == SceneType.Max))
        {
            yield return null;
        }

        // Each branch sets the bounds, the texture name and the map enum together; a scene type
        // that matches no branch leaves mapName null, so no texture is loaded and the player
        // position is never applied.
        if (SceneManager.Instance.m_curSceneType == SceneType.CountryBorder)
        {
            v3Cur_LeftBottom = v3BianJing_LeftBottom;
            v3Cur_RightTop = v3BianJing_RightTop;
            mapName = "map_bianjing_01";
            curOpenMapIndex = MapEnum.BianJing;

        }
        else if (SceneManager.Instance.m_curSceneType == SceneType.MainCity)
        {
            v3Cur_LeftBottom = v3HuaGuoShan_LeftBottom;
            v3Cur_RightTop = v3HuaGuoShan_RightTop;
            mapName = "map_huaguoshan_01";
            curOpenMapIndex = MapEnum.HuaGuoShan;

        }else if(SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
        {
            v3Cur_LeftBottom = v3BangPaiLingDi_LeftBottom;
            v3Cur_RightTop = v3BangPaiLingDi_RightTop;
            isBPLDorYMZJ = true;
            mapName = "map_shuiliandong_01";
            curOpenMapIndex = MapEnum.Guild;
        }
        else if (SceneManager.Instance.m_curSceneType == SceneType.CountryNanTianMen)
        {
            v3Cur_LeftBottom = v3NanTianMen_LeftBottom;
            v3Cur_RightTop = v3NanTianMen_RightTop;
            isBPLDorYMZJ = false;
            mapName = "map_nantianmen_01";
            curOpenMapIndex = MapEnum.NanTianMen;
        }
        else if (SceneManager.Instance.m_curSceneType == SceneType.CountryWangCheng || SceneManager.Instance.m_curSceneType == SceneType.CountryEnemyWangCheng)
        {
            v3Cur_LeftBottom = v3WangCheng_LeftBottom;
            v3Cur_RightTop = v3WangCheng_RightTop;
            mapName = "map_wagncheng_01";

            // The enum here depends on CountryMapID: 1, 2 and 3 choose a country, and any other
            // value leaves curOpenMapIndex at None, so no teammate matches.
            switch (CCountryBorderPVPSys.Instance.CountryMapID)
            {
                case 1:
                    curOpenMapIndex = MapEnum.JinLingGuo;
                    break;
                case 2:
                    curOpenMapIndex = MapEnum.ChiYanGuo;
                    break;
                case 3:
                    curOpenMapIndex = MapEnum.QingQiuGuo;
                    break;
            }
        }else if(SceneManager.Instance.m_curSceneType == SceneType.CountryMonsterMap || SceneManager.Instance.m_curSceneType == SceneType.CountryEnumyMonsterMap)
        {
            v3Cur_LeftBottom = v3YouMingZhiJie_LeftBottom;
            v3Cur_RightTop = v3YouMingZhiJie_RightTop;
            isBPLDorYMZJ = true;
            mapName = "map_youmingbianjing_01";

            switch (CCountryBorderPVPSys.Instance.CountryMapID)
            {
                case 1:
                    curOpenMapIndex = MapEnum.YouMing_jl;
                    break;
                case 2:
                    curOpenMapIndex = MapEnum.YouMing_cy;
                    break;
                case 3:
                    curOpenMapIndex = MapEnum.YouMing_qq;
                    break;
            }
        }
        
    }

    IEnumerator SetMapTexture()
    {
        while(mapName == null)
        {
            yield return null;
        }

        // The resource path is this folder plus mapName, for example
        // "/map/fuben/map_huaguoshan_01" in the MainCity scene.
        string path = "/map/fuben/";
        path += mapName;

        if (transMapTexture != null)
        {
            SetTexture(transMapTexture, path);
            // The camera is off while the texture is swapped and is switched back on by
            // ResetGameObject after the object has been deactivated and reactivated.
            if (renderCam.enabled)
            {
                renderCam.enabled = false;
            }
            ResetGameObject(transMapTexture.gameObject);
        }
    }


    void ResetGameObject(GameObject go)
    {
        SetActive(go, false);
        SetActive(go, true);

        // The camera is enabled here even if it was disabled before SetMapTexture ran.
        OpenRenderCamera();
    }

    void OpenRenderCamera()
    {
        if (renderCam != null)
        {
            renderCam.enabled = true;
        }
    }
    #endregion

    protected override void HandleWidgetClick(GameObject gb)
    {

    }

    void Update()
    {
        // Direction and boss updates throttle themselves by frame count, while the map position is
        // refreshed every frame.
        UpdatePlayerDirection();
        UpdateMapPosition();
        UpdateWorldBossPosition();
    }
     
    #region 摄像机相关操作
    /// <summary>
    /// When both windows exist, the DradeRaZhuang window's joystick is used, because it is checked
    /// second.
    /// </summary>
    void ShowJoyStick(bool isShow)
    {
        // Without either window, or without a "Move Joystick" child, the method does nothing.
        Transform window = null;
        HandlePlayWindow playWin = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.play_ui_window) as HandlePlayWindow;
        if (playWin != null)
        {
            window = playWin.transform;
        }
        DradeRaZhuangWindow jxzwin = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.juxianzhuang_ui_window) as DradeRaZhuangWindow;
        if (jxzwin != null)
        {
            window = jxzwin.transform;
        }
        Transform trans_joystick = null;
        if (window != null)
            trans_joystick = GetTrans(window, "Move Joystick");
        if (trans_joystick != null)
        {
            if (isShow)
            {
                // Showing returns early when the joystick is already active and enabled; hiding
                // only clears EasyJoystick.enable and leaves the object active.
                if (trans_joystick.gameObject.activeSelf && trans_joystick.GetComponent<EasyJoystick>().enable)
                {
                    return;
                }
                if (trans_joystick != null)
                {
                    SetActive(trans_joystick.gameObject, true);
                    trans_joystick.GetComponent<EasyJoystick>().enable = true;
                    print("show joy stick on scene start!!!");
                }
            }
            else
            {
                if (!trans_joystick.GetComponent<EasyJoystick>().enable)
                {
                    return;
                }
                if (trans_joystick != null)
                {
                    trans_joystick.GetComponent<EasyJoystick>().enable = false;
                }
            }

        }
    }

    #endregion

    #region 小地图玩家方向
    void UpdatePlayerDirection()
    {
        if ((Time.frameCount % playerUIUpdateRate) != 0)
        {
            return;
        }
        if (SceneManager.Instance.player == null)
        {
            return;
        }
        if (jxzWin == null)
        {
            jxzWin = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.juxianzhuang_ui_window) as DradeRaZhuangWindow;
        }
        if (jxzWin == null)
        {
            return;
        }
        Vector3 euler = Vector3.zero;
        // Unity reports eulerAngles.y in the range 0 to 360, and the branches below turn values
        // between -0.1 and 0.1 into 0.
        float eulerAngle = SceneManager.Instance.player.transform.eulerAngles.y;
        float angle = 0;
        if (eulerAngle > 0.1f)
        {

        }
        else
        {
            if (eulerAngle < -0.1f)
            {
                eulerAngle = 360f - (-eulerAngle);
            }
            else
            {
                eulerAngle = 0;
            }
        }
        // Together with the branches below, this gives 90 minus the yaw, wrapped into 0 to 360:
        // yaw 0 gives -270 and then 90, yaw 90 gives -360 and then 0, yaw 180 gives -450 and then
        // 360 - 90 = 270.
        angle = -270f - eulerAngle;
        if (Mathf.Abs(angle) < 360f)
        {
            angle = 360f - Mathf.Abs(angle);
        }
        else if (Mathf.Abs(angle) > 360f)
        {
            angle = 360f - (Mathf.Abs(angle) - 360f);
        }
        else
        {
            angle = 0;
        }

        if (isBPLDorYMZJ)
        {
            // On the rotated maps the arrow turns a further 90 degrees, so a yaw of 0 gives 180.
            angle += 90f;
        }
        euler.z = angle;
        if (jxzWin != null)
        {
            jxzWin.UpdatePlayerUIDirection(euler);
        }
    }
    #endregion

    #region 主玩家位置
    void UpdateMapPosition()
    {
        if (SceneManager.Instance.player == null)
        {
            return;
        }
        if (mapName == null)
        {
            return;
        }
        // The player's world position moves map.parent rather than a marker, so the map slides
        // under a fixed player point.
        SetUILocalPosition(SceneManager.Instance.player.transform.position, map.parent, true);
    }

    #endregion

    #region 世界BOSS
    void ShowWorldBoss(EEventType eventId, object p1, object p2)
    {
        // Every existing marker is hidden and both dictionaries are cleared first, so after this
        // call only the new boss is tracked.
        HideWorldBoss(EEventType.MiniMap_WorldBoss_Hide, BossClearType.All, null);
        RTObjectID id = (RTObjectID)p1;
        GameObject go = GetBossGameObject(id);
        if (go != null)
        {
            SetActive(go, true);
            dictBossState[id] = true;
        }
    }

    void HideWorldBoss(EEventType eventId, object p1, object p2)
    {
        BossClearType type = (BossClearType)p1;
        if (type == BossClearType.All)
        {
            Dictionary<RTObjectID, GameObject>.Enumerator it = dictBoss.GetEnumerator();
            while (it.MoveNext())
            {
                if (it.Current.Value != null)
                {
                    SetActive(it.Current.Value, false);
                    if (dictBossState.ContainsKey(it.Current.Key))
                    {
                        dictBossState[it.Current.Key] = false;
                    }
                }
            }
            // Cleared objects are not destroyed; they stay as inactive children of map, and the
            // next GetBossGameObject instantiates a fresh marker.
            dictBoss.Clear();
            dictBossState.Clear();
        }
        else if (type == BossClearType.One)
        {
            // For One, p2 holds the boss id, while p1 holds the clear type.
            RTObjectID id = (RTObjectID)p2;
            if (dictBoss.ContainsKey(id))
            {
                GameObject go = dictBoss[id];
                if (go != null)
                {
                    SetActive(go, false);
                    if (dictBossState.ContainsKey((RTObjectID)p2))
                    {
                        dictBossState[(RTObjectID)p2] = false;
                    }
                }
            }
        }
    }

    void UpdateWorldBossPosition()
    {
        if ((Time.frameCount % updateWorldBossRate) != 0)
        {
            return;
        }

        Dictionary<RTObjectID, bool>.Enumerator it = dictBossState.GetEnumerator();
        while (it.MoveNext())
        {
            // Only bosses flagged true are moved, and a boss is skipped when the monster system
            // returns nothing or when it reports a treasure monster.
            if (it.Current.Value)
            {
                RTAreaBoss boss = RealTimeMonsterSys.Instance.GetRTCreatureByObjID(RTObjectMainMgr.RTObjectType.RTAreaBoss, it.Current.Key) as RTAreaBoss;
                if (boss != null && !boss.IsTreasureMonster())
                {
                    Vector3 pos = boss.transform.position;
                    SetUILocalPosition(pos, dictBoss[it.Current.Key].transform, false);
                }
                

            }
        }
    }

    GameObject GetBossGameObject(RTObjectID id)
    {
        if (id == null)
        {
            return null;
        }
        // An unknown id gets a new marker under map with state false; if the prefab or map is
        // missing nothing is added and null is returned.
        if (!dictBoss.ContainsKey(id))
        {
            if (wrdBossPrefab != null && map != null)
            {
                GameObject go = InstantiateChild(wrdBossPrefab.gameObject, map);
                dictBoss.Add(id, go);
                dictBossState.Add(id, false);
            }
        }
        return dictBoss.ContainsKey(id) ? dictBoss[id] : null;
    }
    #endregion

    //地图对应的坐标 公式：地图点坐标=（玩家当前坐标-地图边界左下点坐标）/ 地图宽高

    void SetUILocalPosition(Vector3 wrdPos, Transform ui, bool isMapTexture)
    {
        
        // The locals are the world span of the current bounds and the percents give the position's
        // fraction across it. Example in MainCity: bounds (-4,-10) to (90,85) give a span of 94 by
        // 95, and a player at x 43, z 37.5 gives 0.5 and 0.5.
        float mapWidth = Mathf.Abs(v3Cur_RightTop.x - v3Cur_LeftBottom.x);
        float mapHeight = Mathf.Abs(v3Cur_RightTop.z - v3Cur_LeftBottom.z);
        float percentX = (wrdPos.x - v3Cur_LeftBottom.x) / mapWidth;
        float percentZ = (wrdPos.z - v3Cur_LeftBottom.z) / mapHeight;
        Vector3 pos = Vector3.zero;
        if (isMapTexture)
        {
            if (isBPLDorYMZJ)
            {
                // On rotated maps world z drives UI x, inverted, and world x drives UI y, which is
                // a 90 degree turn of the mapping.
                pos = new Vector3(-this.mapWidth * (1 - percentZ), -this.mapHeight * percentX, 0);
            }
            else
            {
                // The map is moved opposite to the player: for the 0.5 and 0.5 example it ends at
                // (-500, -500) with the 1000 by 1000 span.
                pos = new Vector3(-this.mapWidth * percentX, -this.mapHeight * percentZ, 0);
            }
        }
        else
        {
            int width = map.GetComponent<UIWidget>().width;
            int height = map.GetComponent<UIWidget>().height;
            // Markers are placed relative to the map widget's centre; the integer division drops
            // odd halves, so a 512 by 512 widget gives the origin (-256, -256).
            Vector3 origin = new Vector3(-(width / 2), -(height / 2), 0);
            if (isBPLDorYMZJ)
            {
                // Example on the guild map, with bounds (8,9) to (87,90): world x 47.5 and z 9
                // give percentX 0.5 and percentZ 0, so a 512 by 512 widget puts the marker at
                // (256, 0).
                pos = new Vector3(origin.x + width * (1 - percentZ), origin.y + height * percentX, 0);
            }
            else
            {
                pos = new Vector3(origin.x + width * percentX, origin.y + height * percentZ, 0);
            }
        }
        if (ui != null)
        {
            ui.localPosition = pos;
        }
    }

    #region 附近好友
    void UpdateFriendUI(EEventType eventId, object p1, object p2)
    {
        // Events that arrive while the window is closed are dropped; the markers are refreshed
        // only by a later event.
        if (!m_open)
        {
            return;
        }
        if (eventId == EEventType.UI_Msg_UpdateTeamData)
        {
            const uint exceptUpdateFlags = 68u;
            List<KeyValuePair<long, uint>> ls = (List<KeyValuePair<long, uint>>)p1;
            // ShowFriendUI runs at most once per event, because the loop breaks after the first
            // entry that passes the test.
            for (int i = 0, max = ls.Count; i < max; ++i)
            {
                if ((ls[i].Value | exceptUpdateFlags) > 0)
                {
                    ShowFriendUI();
                    break;
                }
            }
            return;
        }

        ShowFriendUI();
    }

    void ShowFriendUI()
    {
        // Leaving the team hides every marker, but only when some were shown, so repeated events
        // outside a team do no work.
        if (!TeamSys.Instance.IsInTeam())
        {
            if (curMapFriendCnt > 0)
            {
                curMapFriendCnt = 0;
                HideAllFriendUI();
            }
            return;
        }
        InitFriendUIResource();
        List<TeammateData> teamList = TeamSys.Instance.GetTeammatesData();
        int teamCnt = teamList.Count;
        if (teamCnt > 0)
        {
            int oldCnt = curMapFriendCnt;
            curMapFriendCnt = 0;
            tortador.TeamMember data = null;
            Vector3 pos = Vector3.zero;
            for (int i = 0; i < teamCnt; i++)
            {
                data = teamList[i].netData;
                // A teammate gets a marker only if it is not the local account, its online value
                // is zero or below, and its map matches the currently open map.
                if (data.rid != CAccMgr.Instance.RID && data.online <= 0 && curOpenMapIndex == GetMapIndexByFriendData(data))
                {
                    if (data.type == 1)
                    {
                        // Type 1 positions arrive scaled by 100, so posx 4300 becomes a world x of
                        // 43.
                        pos = new Vector3(data.posx * 0.01f, data.posy * 0.01f, data.posz * 0.01f);
                    }
                    else
                    {
                        pos = new Vector3((float)data.posx, (float)data.posy, (float)data.posz);
                    }
                    // Markers below oldCnt are still active from the previous pass, so only
                    // indices from oldCnt upward need switching on.
                    if (curMapFriendCnt >= oldCnt)
                    {
                        transFriendList[curMapFriendCnt].gameObject.SetActive(true);
                    }
                    SetUILocalPosition(pos, transFriendList[curMapFriendCnt], false);
                    ++curMapFriendCnt;
                }
            }
            // Markers that were used last time but not in this pass are hidden, from the new count
            // up to the old count.
            if (curMapFriendCnt < oldCnt)
            {
                for (int i = curMapFriendCnt; i < oldCnt; i++)
                {
                    SetActive(transFriendList[i], false);
                }
            }
        }
    }

    void InitFriendUIResource()
    {
        // When the pool holds fewer than TeammateNum - 1 markers, the loop appends TeammateNum - 1
        // new hidden markers named friend_0 onward, with their name label hidden and the friend
        // icon set.
        if (transFriendList.Count >= TeamSys.Instance.TeammateNum - 1)
        {
            return;
        }
        GameObject item = null;
        for (int i = 0, max = TeamSys.Instance.TeammateNum - 1; i < max; i++)
        {
            item = InstantiateChild(mapItemPrefab.gameObject, transMapTexture);
            item.name = "friend_" + i;
            SetActive(GetTrans(item.transform, "label_name"), false);
            SetSprite(item.transform, "ico_map_friend");
            SetActive(item, false);
            transFriendList.Add(item.transform);
        }
    }

    GameObject InstantiateChild(GameObject prefab, Transform parent)
    {
        GameObject go = Instantiate(prefab);
        // Local position, rotation and scale are reset after parenting, so the copy sits at the
        // parent's origin with the parent's orientation.
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go;
    }
    #endregion

    void HideAllFriendUI()
    {
        for (int i = 0; i < transFriendList.Count; ++i)
        {
            SetActive(transFriendList[i], false);
        }
    }

    MapEnum GetMapIndexByFriendData(tortador.TeamMember data)
    {
        // Type 1 entries map scene 4 to HuaGuoShan and scene ids from 10000 upward to Guild. Type
        // 2 entries go through the switch, and anything else returns None, which never equals a
        // resolved map.
        if (data.type == 1)
        {
            if (data.scene_id == 4)
            {
                return MapEnum.HuaGuoShan;
            }
            else if (data.scene_id >= 10000)
            {
                return MapEnum.Guild;
            }
        }
        else if (data.type == 2)
        {
            switch (data.scene_id)
            {
                case 1:
                    return MapEnum.JinLingGuo;
                case 2:
                    return MapEnum.ChiYanGuo;
                case 3:
                    return MapEnum.QingQiuGuo;
                case 101:
                    return MapEnum.BianJing;
                case 11:
                    return MapEnum.YouMing_jl;
                case 12:
                    return MapEnum.YouMing_cy;
                case 13:
                    return MapEnum.YouMing_qq;
                case 102:
                    return MapEnum.NanTianMen;
            }
        }
        return MapEnum.None;
    }
}
