/*
 * Shows a map window for either the scene the player is in or a map picked on the world map;
 * isFromWorldMapWindow and mapIndex decide which. InitWindowDetail rebuilds in a fixed order:
 * scale, rotation and lookup keys; ResMiniMap rows filtered by scene, country, hide flag and
 * player level into NPC and send-point lists; the scroll list; texture and bounds; then pooled
 * icons, the destination flag and teammate markers. Every marker is placed by a linear map from
 * world x/z inside per-map bounds onto the texture, and TouchPositionToWorldPosition inverts it
 * for taps. Update polls the player arrow, the coordinate label, a deferred first build and map
 * taps.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using static SceneObjectData;
using zenrelin;


/// <summary>
/// The window is wired up once in CreateWindow and rebuilt through InitWindow on each open.
/// World-map country buttons ask the window manager for country_map_ui_window, the enum
/// SetMiniMapDestinationUI looks this class up under, with a map index as the state.
/// </summary>
class HandleMapWindow : WindowRoot
{
    /// <summary>
    /// Wrapper over the static HandleMapWindowData.npcidForChildNodeCurSelect. The struct holds no
    /// state of its own, so every copy reads and writes the same selected ResMiniMap ID, and the
    /// selection outlives this window instance.
    /// </summary>
    private struct ReshowNodeCheckedTargetData
    {
        public int id
        {
            get { return HandleMapWindowData.npcidForChildNodeCurSelect; }
            set
            {
                HandleMapWindowData.npcidForChildNodeCurSelect = value;
            }
        }
        /// <summary>
        /// Writes the given id into the static slot. The field initializer below passes in the
        /// slot's current value, so creating the window keeps whatever entry was selected before.
        /// </summary>
        public ReshowNodeCheckedTargetData(int id)
        {
            HandleMapWindowData.npcidForChildNodeCurSelect = id;
        }
        public void SetData(int id)
        {
            this.id = id;
        }
        public void ResetData()
        {
            id = -1;
        }
        /// <summary>
        /// SetNodeChecked uses this to skip unchecking a row when the same entry is clicked again.
        /// </summary>
        public bool IsSameWithCurSelectId(int newId)
        {
            return id == newId;
        }
    }

    /// <summary>
    /// Tells SetRootNodeChecked, SetUIPosition, SetMapItemSpriteAndLabel and SetNodeChecked whether
    /// to work on the NPC section or the send-point section.
    /// </summary>
    private enum NodeType
    {
        NONE = 0,
        NPC = 1,
        SEND_POINT = 2,
        MAX = 3,
    }

    /// <summary>
    /// Size handed to CScrollConstruct together with each of the two root-node templates in
    /// SetUIElement.
    /// </summary>
    Vector2 m_npcItemScale = new Vector2(286, 0);

    /// <summary>
    /// Entries of the shown map that passed AddDataToList. Index i in npcList lines up with
    /// npcItemList[i] in the scroll list and mapItemList_NPC[i] on the map, and the same holds for
    /// send points.
    /// </summary>
    private List<zenrelin.ResMiniMap> npcList = new List<zenrelin.ResMiniMap>();
    private List<zenrelin.ResMiniMap> sendPointList = new List<zenrelin.ResMiniMap>();
    /// <summary>
    /// Map index taken from InitWindow's state, e.g. 111 to 115 or 306 from the world-map buttons.
    /// It only drives the build while isFromWorldMapWindow is true, and OnSwitchButtonClicked may
    /// reset it to 0.
    /// </summary>
    private int mapIndex = -1;

    /// <summary>
    /// Map index and world position of the navigation destination. The static
    /// SetMiniMapDestinationUI writes them even while no window exists, and
    /// ShowMiniMapDestinationUI shows the flag only when flagMap equals curOpenMapIndex.
    /// </summary>
    static int flagMap = -1;
    static Vector3 flagPos = Vector3.zero;
    /// <summary>
    /// Index of the map currently drawn (111-115, 240, 251-253 or 306), set in
    /// SetCurrentOpenMapIndexForWrlWindow and compared with flagMap and with each teammate's map
    /// index.
    /// </summary>
    private int curOpenMapIndex = -1;
    /// <summary>
    /// First recognised map index ever shown; SetOriginMapIndex fills it only while it is still -1.
    /// </summary>
    private int originMapIndex = -1;

    bool isWindowDataShow = false;

    /// <summary>
    /// Nodes for the scroll view holding the NPC and send-point sections. InitScrollView creates
    /// the view lazily from the root node and the two constructs built in SetUIElement.
    /// </summary>
    Transform m_npcScrollViewRootNode;
    TortaDorScollView m_npcScrollView;
    List<CScrollConstruct> m_npcScrollConstructList;

    Transform curMap;
    Transform map;
    Transform title;
    Transform coord;

    Transform btnSwitchName;
    Transform btnSwitchIco;

    /// <summary>
    /// Monster overlays keyed 1 to 5, matched against curMapIndexForMonsters by ShowOrHideMonsters.
    /// </summary>
    Dictionary<int, UnityEngine.Transform> dictMonsterList = new Dictionary<int, UnityEngine.Transform>();

    /// <summary>
    /// Reused for the coordinate text on every update instead of building new strings piece by
    /// piece.
    /// </summary>
    System.Text.StringBuilder sb = new System.Text.StringBuilder();

    Transform monstersJinLing;
    Transform monstersChiYan;
    Transform monstersQingQiu;
    Transform monstersYouMingZhiJing;
    Transform monstersTianGong;

    /// <summary>
    /// Added by InitScrollView to the scroll view's item parent. SetListOpen calls Reposition on it
    /// so the sections restack when one expands or collapses.
    /// </summary>
    UITable uiTable;
    Transform transListRoot;

    /// <summary>
    /// Expansion state of the two list sections. SetListOpen keeps at most one of them true, and
    /// rebuilds do not reset them, so ShowListData restores the last state.
    /// </summary>
    bool isNpcOpen = true;
    Transform npcListRoot;
    bool isPointOpen = false;
    Transform pointListRoot;

    /// <summary>
    /// Scroll-list child transforms that ShowListData adds in list order, so GetChildNodeTransform
    /// can find the row for an ID by its index.
    /// </summary>
    List<UnityEngine.Transform> npcItemList = new List<UnityEngine.Transform>();
    List<UnityEngine.Transform> pointItemList = new List<UnityEngine.Transform>();

    Transform npcRootNode;
    Transform npcRootNode_Arrow;
    Transform npcRootNode_BgChecked;

    Transform pointRootNode;
    Transform pointRootNode_Arrow;
    Transform pointRootNode_BgChecked;

    Transform mapItemRoot;
    Transform mapItemPrefab;

    //show all item
    private List<zenrelin.ResMiniMap> allNpcList = new List<zenrelin.ResMiniMap>();
    /// <summary>
    /// After InitMapItemList these refer to the very same List objects as npcList and
    /// sendPointList, not copies, so clearing through either name clears both.
    /// </summary>
    private List<zenrelin.ResMiniMap> allSendPointList = new List<zenrelin.ResMiniMap>();

    /// <summary>
    /// Pool of map icon objects keyed 0 to 9, created once by InitMapItemList. NPC icons take the
    /// first keys and send-point icons continue after them.
    /// </summary>
    Dictionary<int, UnityEngine.GameObject> dictMapItem = new Dictionary<int, UnityEngine.GameObject>();
    List<UnityEngine.Transform> mapItemList_NPC = new List<UnityEngine.Transform>();
    List<UnityEngine.Transform> mapItemList_SendPoint = new List<UnityEngine.Transform>();

    /// <summary>
    /// Collider roots keyed 1 to 6 by AddMapColliderRoot. SetMapColliderOn activates only the one
    /// whose key matches keyForMapBoxCollider.
    /// </summary>
    Dictionary<int, UnityEngine.GameObject> dictMapColliderRoot = new Dictionary<int, UnityEngine.GameObject>();

    Transform playerItem;
    Transform destItem;

    Transform wrongItem;

    /// <summary>
    /// World-space x/z rectangle of the shown map, copied from one of the constants below by
    /// SetMapTexture. Only the x and z components are read when converting between world and map
    /// positions.
    /// </summary>
    Vector3 v3Cur_LeftBottom;
    Vector3 v3Cur_RightTop;

    /// <summary>
    /// Per-map world bounds. Each pair gives the lower-left and upper-right corners in x and z, and
    /// the y value of 1 is never read; WangCheng spans x -20..185 and z 1..210.
    /// </summary>
    readonly Vector3 v3WangCheng_LeftBottom = new Vector3(-20, 1, 1);
    readonly Vector3 v3WangCheng_RightTop = new Vector3(185f, 1, 210);

    readonly Vector3 v3BianJing_LeftBottom = new Vector3(4, 1, 20);
    readonly Vector3 v3BianJing_RightTop = new Vector3(136, 1, 156);

    readonly Vector3 v3HuaGuoShan_LeftBottom = new Vector3(5, 1, 4);
    readonly Vector3 v3HuaGuoShan_RightTop = new Vector3(72, 1, 73);

    readonly Vector3 v3BangPaiLingDi_LeftBottom = new Vector3(16, 1, 23);
    readonly Vector3 v3BangPaiLingDi_RightTop = new Vector3(80, 1, 88);

    readonly Vector3 v3YouMingZhiJie_LeftBottom = new Vector3(4, 1, 15);
    readonly Vector3 v3YouMingZhiJie_RightTop = new Vector3(126, 1, 142);

    readonly Vector3 v3NanTianMen_LeftBottom = new Vector3(-110f, 1, -56);
    readonly Vector3 v3NanTianMen_RightTop = new Vector3(190, 1, 241);

    Transform worldMap;
    Transform wrd_transJinLing;
    Transform wrd_transChiYan;
    Transform wrd_transQingQiu;
    Transform wrd_transBianJing;
    Transform wrd_transHuaGuoShan;
    Transform wrd_transNanTianMen;
    /// <summary>
    /// World-map entries built once in WorldMap_SetUIElement, keyed 1, 2, 3 and the map indices
    /// 114, 115 and 306, and matched against curCountryOrSceneType for the outline.
    /// </summary>
    Dictionary<int, UnityEngine.Transform> dictCountry = new Dictionary<int, UnityEngine.Transform>();
    /// <summary>
    /// World-map entry that gets the outline. It is kept while browsing from the world map, so the
    /// outline stays on the player's own map.
    /// </summary>
    int curCountryOrSceneType = -1;

    /// <summary>
    /// Frame divisors: with 3, the coordinate label and the arrow update only on frames whose
    /// frameCount is a multiple of 3.
    /// </summary>
    private int playerCoordiUpdateRate = 3;
    private int playerUIUpdateRate = 3;

    private int keyForMapBoxCollider = -1;
    /// <summary>
    /// Reference width that divides the per-map widths in SetValueOnSceneTypeOrWorldMapIndex, so
    /// scaleX becomes e.g. 230/256 ≈ 0.898 for the WangCheng maps.
    /// </summary>
    private float uiMapWidth = 256;

    /// <summary>
    /// Horizontal shrink factor applied to map x offsets in both directions of the world/map
    /// conversion. It is 1 unless SetValueOnSceneTypeOrWorldMapIndex picks a map.
    /// </summary>
    private float scaleX = 1f;

    /// <summary>
    /// ResMiniMap.type value that marks a send point; every other type is listed as an NPC.
    /// </summary>
    private const int sendPointType = 10;
    /// <summary>
    /// Map id the player is physically in (1-3, 114, 115, 306 or -1). playerCurSelectIndex holds
    /// the map browsed from the world map in the same numbering. When a browsed id is set and
    /// differs, the arrow and coordinates are hidden.
    /// </summary>
    private int playerCurOpenIndex = -1;
    private int playerCurSelectIndex = -1;
    /// <summary>
    /// Key into dictMonsterList for the shown map; -1 hides every overlay.
    /// </summary>
    private int curMapIndexForMonsters = -1;

    /// <summary>
    /// Teammate markers created by InitFriendUIResource. The first curMapFriendCnt of them are
    /// active and positioned.
    /// </summary>
    private List<UnityEngine.Transform> transFriendList = new List<UnityEngine.Transform>();
    /// <summary>
    /// False until a build has passed the player-level check. UpdateToGetPlayerInstance keeps
    /// retrying InitWindowDetail while it stays false.
    /// </summary>
    private bool isPlayerInstanceInit = false;
    /// <summary>
    /// Set once ShowMapItems has run, meaning the map bounds are valid for positioning the player
    /// arrow.
    /// </summary>
    private bool isMapUIGen = false;
    /// <summary>
    /// True for the guild-territory and monster maps, whose texture is drawn rotated: larger world
    /// x goes up the screen and larger world z goes left. Positions, touches, the arrow angle and
    /// the flag offset are all swapped for them.
    /// </summary>
    private bool isBPLDorYMZJ = false;
    /// <summary>
    /// Number of teammate markers shown after the last ShowFriendUI pass. It is used to activate
    /// only new markers and hide leftovers.
    /// </summary>
    private int curMapFriendCnt = 0;

    /// <summary>
    /// Reads the static selection at construction so the check mark can be restored on the next
    /// build.
    /// </summary>
    private ReshowNodeCheckedTargetData reshowNodeCheckedTargetData = new ReshowNodeCheckedTargetData(HandleMapWindowData.npcidForChildNodeCurSelect);

    /// <summary>
    /// Cleared while the world map is up and set again by a 0.3-second timer after HideWorldMap; it
    /// gates map taps in UpdateDetectPlayerTouch.
    /// </summary>
    public bool canDetectPlayerTouch = true;

    /// <summary>
    /// Collider tags read by DetectPlayerTouch: the wrong-area tag, the map background tag that any
    /// accepted tap must hit, and the send-point icon tag.
    /// </summary>
    private readonly string mapWrongTag = "huoyanshan_01";
    private readonly string mapBgTag = "huoyanshan_02";
    private readonly string mapSendPointTag = "huoyanshan_03";

    /// <summary>
    /// isWorldMapShow tracks which view is up. isWorldMapSelectAny records whether a country was
    /// picked during this world-map showing, which decides what the switch button does.
    /// </summary>
    private bool isWorldMapShow = false;
    private bool isWorldMapSelectAny = false;
    /// <summary>
    /// Set when a world-map country is chosen and cleared on close or by the switch button. While
    /// it is set, the whole build reads mapIndex instead of the current scene type.
    /// </summary>
    private bool isFromWorldMapWindow = false;
    private bool isInWorldMapWindow = false;

    /// <summary>
    /// Marker transforms at the texture's corners. Their screen projections give the tappable map
    /// rectangle in TouchPositionToWorldPosition.
    /// </summary>
    Transform mapLeftBottom;
    Transform mapRightTop;
 

    /// <summary>
    /// Opening stores state as mapIndex and runs a full build. Closing only clears the world-map
    /// flag and the built flag, so a later open builds for the player's own scene unless
    /// isFromWorldMapWindow is set again.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);

        base.InitWindow(open, state);
         
        if (open)
        {
            mapIndex = state;

            InitWindowDetail(true);
        }
        else
        {
            isFromWorldMapWindow = false;
            isPlayerInstanceInit = false;
            
        }

    }
    /// <summary>
    /// Runs once per window object: it looks up every UI node, hides the destination flag and
    /// subscribes UpdateFriendUI to both team events. The handlers are added here rather than on
    /// open, so UpdateFriendUI checks m_open itself.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
        HideDestFlag();

        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshTeam, UpdateFriendUI);//add listener
        EventSys.Instance.AddHander(EEventType.UI_Msg_UpdateTeamData, UpdateFriendUI);//update
    }
    private void HideDestFlag()
    {
        if (destItem != null) SetActive(destItem, false);
    }
    /// <summary>
    /// Per-frame work runs in this order: coordinate label, player arrow, deferred first build, tap
    /// detection.
    /// </summary>
    void Update()
    {
        base.Update();

        UpdatePlayerCoordinate();
        UpdatePlayerUIPositionAndRotation();
        UpdateToGetPlayerInstance();
        UpdateDetectPlayerTouch();
    }

    /// <summary>
    /// Every playerCoordiUpdateRate-th frame this writes the player's truncated x and z; a position
    /// of (82.7, 3, 105.2) shows as (82,105). While another map is being browsed the label is
    /// blanked instead.
    /// </summary>
    void UpdatePlayerCoordinate()
    {
        if (Time.frameCount % playerCoordiUpdateRate != 0) return;

        if (playerCurSelectIndex != -1 && playerCurSelectIndex != playerCurOpenIndex)
        {
            SetLabel(coord, string.Empty);
            return;
        }

        Vector3 tempPos = GetSelfPos();

        sb.Remove(0, sb.Length);
        sb.Append("(");
        sb.Append((int)tempPos.x);
        sb.Append(",");
        sb.Append((int)tempPos.z);
        sb.Append(")");
        SetLabel(coord, sb.ToString());
    }

    /// <summary>
    /// Moves and turns the player arrow on the map. The browse check runs before the frame
    /// throttle, so the arrow hides on the very next frame after switching to another map.
    /// </summary>
    void UpdatePlayerUIPositionAndRotation()
    {
        if (playerCurSelectIndex != -1 && playerCurSelectIndex != playerCurOpenIndex)
        {
            //玩家位置
            SetActive(playerItem.gameObject, false);
            return;
        }

        if (Time.frameCount % playerUIUpdateRate != 0) return;

        // Bounds and scale are only valid after ShowMapItems has run.
        if (!isMapUIGen) return;

        if (SceneManager.Instance.player == null) return;

        Vector3 playerPos = SceneManager.Instance.player.transform.position;
        if (playerItem != null)
        {
            //activate
            if (!playerItem.gameObject.activeSelf)
            {
                SetActive(playerItem.gameObject, true);
            }
            //position
            SetUILocalPosition(playerPos, playerItem);

            //rotation
            Vector3 newForward = Vector3.zero;
            float playerY = SceneManager.Instance.player.transform.eulerAngles.y;
            if (playerY > 0.1f)
            {

            }
            else if (playerY < -0.1f)
            {
                playerY = 360f - -(playerY);
            }
            else
            {
                playerY = 0f;
            }

            // Converts the scene yaw into the arrow's z rotation; the result works out to (90 -
            // yaw) wrapped into 0..360. Yaw 0 gives -270 and then 90, yaw 30 gives 60, yaw 90
            // gives exactly -360 and then 0, and yaw 180 gives -450 and then 270.
            float angle = -270f - playerY;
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
                angle = 0f;
            }

            // Rotated maps add a quarter turn so the arrow follows the swapped axes.
            if (isBPLDorYMZJ) angle += 90f;

            newForward.z = angle;
            playerItem.eulerAngles = newForward;
        }
    }

    /// <summary>
    /// Finds all fixed UI nodes by name and fills the lookup dictionaries. Dictionary.Add throws on
    /// a repeated key, and this runs only from CreateWindow.
    /// </summary>
    void SetUIElement()
    {
        //root
        map = GetTrans("bg_map");
        // The corner markers used for touch conversion are children of the map texture.
        mapLeftBottom = GetTrans(map, "map_left_bottom");
        mapRightTop = GetTrans(map, "map_right_top");


        title = GetTrans("txt_title");
        coord = GetTrans(title, "txt_coordinate");

        #region 小地图item相关
        mapItemRoot = GetTrans("map_item_root");
        mapItemPrefab = GetTrans("map_item");
        playerItem = GetTrans(mapItemRoot, "player_item");
        destItem = GetTrans(mapItemRoot, "dest_item");
        wrongItem = GetTrans(mapItemRoot, "wrong_item");
        worldMap = GetTrans("worldmap");
        #endregion

        #region  切换View
        curMap = GetTrans("curScene");

        btnSwitchName = GetTrans("name_btn_switch");
        btnSwitchIco = GetTrans(GetTrans("btn_switch"), "ico_new");
        #endregion

        #region 显示怪物
        monstersJinLing = GetTrans("monster_jinlingguo");
        monstersChiYan = GetTrans("monster_chiyanguo");
        monstersQingQiu = GetTrans("monster_qingqiuguo");
        monstersYouMingZhiJing = GetTrans("monster_youmingzhijie");
        monstersTianGong = GetTrans("monster_tiangong");

        // Keys 1 to 5 are the values curMapIndexForMonsters takes: 1-3 for the WangCheng maps, 4
        // for monster maps and 5 for NanTianMen.
        dictMonsterList.Add(1, monstersJinLing);
        dictMonsterList.Add(2, monstersChiYan);
        dictMonsterList.Add(3, monstersQingQiu);
        dictMonsterList.Add(4, monstersYouMingZhiJing);
        dictMonsterList.Add(5, monstersTianGong);
        #endregion

        #region 滚动列表数据
        m_npcScrollViewRootNode = GetTrans("scroll_view");

        m_npcScrollConstructList = new List<CScrollConstruct>();

        Transform trans = null;

        trans = GetTrans("npc_root_node1");
        m_npcScrollConstructList.Add(new CScrollConstruct(trans.gameObject, m_npcItemScale, 1));

        trans = GetTrans("npc_root_node2");
        m_npcScrollConstructList.Add(new CScrollConstruct(trans.gameObject, m_npcItemScale, 1));
        #endregion

        #region MapBoxCollider
        AddMapColliderRoot(map, dictMapColliderRoot);
        #endregion
    }

    /// <summary>
    /// Keys are the keyForMapBoxCollider values: 1 MainCity, 2 GuildTerritory, 3 WangCheng, 4
    /// CountryBorder, 5 monster maps, 6 NanTianMen. All roots start inactive until a build picks
    /// one.
    /// </summary>
    private void AddMapColliderRoot(Transform map, Dictionary<int, GameObject> dict)
    {
        dict.Add(1, GetTrans(map, "huaguoshan_root").gameObject);
        dict.Add(2, GetTrans(map, "shuiliandong_root").gameObject);
        dict.Add(3, GetTrans(map, "wangcheng_root").gameObject);
        dict.Add(4, GetTrans(map, "bianjing_root").gameObject);
        dict.Add(5, GetTrans(map, "youmingbianjing_root").gameObject);
        dict.Add(6, GetTrans(map, "nantianmen_root").gameObject);
        SetMapColliderAllOff();
    }

    /// <summary>
    /// Full rebuild of the window contents, and the order matters. Lists are cleared first because
    /// filling only appends. Scale and keys are set before anything is positioned. The scroll view
    /// exists before it is filled. SetMapTexture sets the bounds before ShowMapItems places icons.
    /// </summary>
    private void InitWindowDetail(bool needRefresh)
    {
        if (needRefresh)
        {
            // Without a player of level 1 or more nothing is built and isPlayerInstanceInit stays
            // false, so UpdateToGetPlayerInstance retries each frame.
            if (GetPlayerLevel() <= 0) return;
            //数据准备
            isPlayerInstanceInit = true;
            // Picking the map that is already drawn from the world map only refreshes the scroll
            // view depth and keeps the built contents.
            if (IsSelectSameMapWithCurOpenMap())
            {
                //同一地图
                m_npcScrollView.SetDepth();
            }
            else
            {
                //不同地图
                ClearAllDataList();

                SetValueOnSceneTypeOrWorldMapIndex();
                // HideWorldMap returns at once unless the world map is up. Its own
                // ShowMiniMapDestinationUI and ShowFriendUI calls still see the old
                // curOpenMapIndex; both run again at the end of this build with the new one.
                HideWorldMap();

                // Must come before the destination flag and the teammate markers, which compare
                // their map index with curOpenMapIndex.
                SetCurrentOpenMapIndexForWrlWindow();

                //NPC、传送点
                InitScrollView();
                RefreshScrollView();
                ShowOrHideNodeChecked(reshowNodeCheckedTargetData);
                ShowScrollView();

                //地图
                SetMapTitleName(title);
                SetMapTexture();
                SetMapColliderOn(keyForMapBoxCollider);

                //怪物
                ShowOrHideMonsters(curMapIndexForMonsters);

                //小地图item正常点和传送点
                ShowMapItems();

                //小地图 navigation 目标地
                ShowMiniMapDestinationUI();

                //好友
                ShowFriendUI();
            }
        }
    }

    /// <summary>
    /// Resets, then picks the per-map scale, rotation flag, monster key, collider key and
    /// player/browse ids. In the current scene the scene type decides; from the world map mapIndex
    /// decides. In that case curCountryOrSceneType and playerCurOpenIndex keep their in-scene
    /// values, so the outline and the arrow still refer to where the player is.
    /// </summary>
    void SetValueOnSceneTypeOrWorldMapIndex()
    {
        scaleX = 1;

        if (!IsFromWorldMapWindow())
        {
            curCountryOrSceneType = -1;
        }

        curMapIndexForMonsters = -1;
        isBPLDorYMZJ = false;

        if (!IsFromWorldMapWindow())
        {
            playerCurOpenIndex = -1;
        }

        playerCurSelectIndex = -1;
        keyForMapBoxCollider = -1;

        if (!IsFromWorldMapWindow())
        {
            if (SceneManager.Instance.m_curSceneType == SceneType.CountryBorder)
            {
                // Example: 210/256 ≈ 0.820, so every horizontal map offset shrinks to 82% of the
                // texture width.
                scaleX = 210.0f / uiMapWidth;
                curCountryOrSceneType = 114;
                playerCurOpenIndex = 114;
                keyForMapBoxCollider = 4;
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.MainCity)
            {
                scaleX = 220.0f / uiMapWidth;
                curCountryOrSceneType = 115;
                playerCurOpenIndex = 115;
                keyForMapBoxCollider = 1;
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
            {
                scaleX = 210.0f / uiMapWidth;
                // GuildTerritory sets no player id, so playerCurOpenIndex stays -1 here.
                curCountryOrSceneType = -1;
                isBPLDorYMZJ = true;
                keyForMapBoxCollider = 2;
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.CountryNanTianMen)
            {
                scaleX = 216.0f / uiMapWidth;
                curCountryOrSceneType = 306;
                playerCurOpenIndex = 306;
                keyForMapBoxCollider = 6;
                isBPLDorYMZJ = false;
                curMapIndexForMonsters = 5;
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.CountryWangCheng || SceneManager.Instance.m_curSceneType == SceneType.CountryEnemyWangCheng)
            {
                scaleX = 230.0f / uiMapWidth;

                switch (CCountryBorderPVPSys.Instance.CountryMapID)
                {
                    case 1:
                        {
                            curCountryOrSceneType = 1;
                            curMapIndexForMonsters = 1;
                            playerCurOpenIndex = 1;
                            break;
                        }
                    case 2:
                        {
                            curCountryOrSceneType = 2;
                            curMapIndexForMonsters = 2;
                            playerCurOpenIndex = 2;
                            break;
                        }
                    case 3:
                        {
                            curCountryOrSceneType = 3;
                            curMapIndexForMonsters = 3;
                            playerCurOpenIndex = 3;
                            break;
                        }
                    default:
                        curCountryOrSceneType = -1;
                        break;
                }

                keyForMapBoxCollider = 3;
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.CountryMonsterMap || SceneManager.Instance.m_curSceneType == SceneType.CountryEnumyMonsterMap)
            {
                scaleX = 210.0f / uiMapWidth;

                curCountryOrSceneType = CCountryBorderPVPSys.Instance.CountryMapID;
                // Monster-map ids above 10 are folded onto the country, e.g. 12 becomes 2, to
                // match the world-map keys 1 to 3.
                curCountryOrSceneType = curCountryOrSceneType > 10 ? curCountryOrSceneType - 10 : curCountryOrSceneType;

                curMapIndexForMonsters = 4;
                isBPLDorYMZJ = true;
                keyForMapBoxCollider = 5;
            }
        }
        else
        {
            // Browsed maps 111-113 use browse ids 1-3, the same numbers the in-scene WangCheng
            // case gives playerCurOpenIndex. The arrow therefore stays visible when the browsed
            // city is the one the player is in.
            switch (mapIndex)
            {
                case 111:
                    {
                        scaleX = 230.0f / uiMapWidth;

                        curMapIndexForMonsters = 1;
                        playerCurSelectIndex = 1;
                        keyForMapBoxCollider = 3;
                        break;
                    }
                case 112:
                    {
                        scaleX = 230.0f / uiMapWidth;

                        curMapIndexForMonsters = 2;
                        playerCurSelectIndex = 2;
                        keyForMapBoxCollider = 3;
                        break;
                    }
                case 113:
                    {
                        scaleX = 230.0f / uiMapWidth;

                        curMapIndexForMonsters = 3;
                        playerCurSelectIndex = 3;
                        keyForMapBoxCollider = 3;
                        break;
                    }
                case 114:
                    {
                        scaleX = 210.0f / uiMapWidth;

                        playerCurSelectIndex = 114;
                        keyForMapBoxCollider = 4;
                        break;
                    }
                case 115:
                    {
                        scaleX = 220.0f / uiMapWidth;

                        playerCurSelectIndex = 115;
                        keyForMapBoxCollider = 1;
                        break;
                    }
                case 306:
                    {
                        scaleX = 216.0f / uiMapWidth;

                        playerCurSelectIndex = 306;
                        keyForMapBoxCollider = 6;
                        curMapIndexForMonsters = 5;
                        break;
                    }
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// True only when a world-map pick names the map that is already drawn.
    /// </summary>
    bool IsSelectSameMapWithCurOpenMap()
    {
        if (IsFromWorldMapWindow() && mapIndex == curOpenMapIndex)
        {
            return true;
        }
        return false;
    }

    bool IsSelectSameMapWithOriginOpenMap()
    {
        if (IsFromWorldMapWindow() && mapIndex == originMapIndex)
        {
            return true;
        }
        return false;
    }

    bool IsOriginMapShow()
    {
        if (curOpenMapIndex == originMapIndex)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Records which map is drawn as a single index. In world-map mode it is mapIndex when that is
    /// 111-115 or 306. In the current scene it comes from the scene type, with WangCheng ids 1-3
    /// mapped to 111-113 and monster-map ids 11-13 mapped to 251-253. Unrecognised values leave the
    /// previous index in place.
    /// </summary>
    void SetCurrentOpenMapIndexForWrlWindow()
    {
        if (IsFromWorldMapWindow())
        {
            //用index来区分不同地图
            switch (mapIndex)
            {
                case 111:
                    {
                        curOpenMapIndex = 111;
                        break;
                    }
                case 112:
                    {
                        curOpenMapIndex = 112;
                        break;
                    }
                case 113:
                    {
                        curOpenMapIndex = 113;
                        break;
                    }
                case 114:
                    {
                        curOpenMapIndex = 114;
                        break;
                    }
                case 115:
                    {
                        curOpenMapIndex = 115;
                        break;
                    }
                case 306:
                    {
                        curOpenMapIndex = 306;
                        break;
                    }
                default:
                    break;
            }
        }
        else
        {
            //非世界地图界面
            if (SceneManager.Instance.m_curSceneType == SceneType.CountryBorder)
            {
                curOpenMapIndex = 114;
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.MainCity)
            {
                curOpenMapIndex = 115;
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.CountryNanTianMen)
            {
                curOpenMapIndex = 306;
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
            {
                // GuildTerritory uses 240, the same index that GetMapIndexByFriendData and
                // SetMiniMapDestinationUI give that scene.
                curOpenMapIndex = 240;
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.CountryWangCheng || SceneManager.Instance.m_curSceneType == SceneType.CountryEnemyWangCheng)
            {
                switch (CCountryBorderPVPSys.Instance.CountryMapID)
                {
                    case 1:
                        {
                            curOpenMapIndex = 111;
                            break;
                        }
                    case 2:
                        {
                            curOpenMapIndex = 112;
                            break;
                        }
                    case 3:
                        {
                            curOpenMapIndex = 113;
                            break;
                        }
                    default:
                        break;
                }
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.CountryMonsterMap || SceneManager.Instance.m_curSceneType == SceneType.CountryEnumyMonsterMap)
            {
                switch (CCountryBorderPVPSys.Instance.CountryMapID)
                {
                    case 11:
                        {
                            curOpenMapIndex = 251;
                            break;
                        }
                    case 12:
                        {
                            curOpenMapIndex = 252;
                            break;
                        }
                    case 13:
                        {
                            curOpenMapIndex = 253;
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        // Offers the result as the origin; only the first recognised one sticks.
        SetOriginMapIndex(curOpenMapIndex);
    }

    /// <summary>
    /// Accepts only 111-115 and 306, and only while originMapIndex is -1. A guild or monster-map
    /// index leaves it at -1, so a later call can still set it.
    /// </summary>
    void SetOriginMapIndex(int mapIndex)
    {
        if (originMapIndex == -1)
        {
            int index = -1;
            switch (mapIndex)
            {
                case 111:
                    index = 111;
                    break;
                case 112:
                    index = 112;
                    break;
                case 113:
                    index = 113;
                    break;
                case 114:
                    index = 114;
                    break;
                case 115:
                    index = 115;
                    break;
                case 306:
                    index = 306;
                    break;
                default:
                    break;
            }
            originMapIndex = index;
        }
    }

    /// <summary>
    /// Builds the texture path from the scene type or mapIndex and copies the matching world bounds
    /// into v3Cur_LeftBottom/RightTop; all three WangCheng maps share one texture and one set of
    /// bounds. If no case matches, the path stays the bare folder and the bounds keep their
    /// previous values.
    /// </summary>
    void SetMapTexture()
    {
        string texName = "/map/fuben/";
        if (!IsFromWorldMapWindow())
        {
            if (SceneManager.Instance.m_curSceneType == SceneType.CountryBorder)
            {
                texName += "map_bianjing";
                v3Cur_LeftBottom = v3BianJing_LeftBottom;
                v3Cur_RightTop = v3BianJing_RightTop;
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.MainCity)
            {
                texName += "map_huaguoshan";
                v3Cur_LeftBottom = v3HuaGuoShan_LeftBottom;
                v3Cur_RightTop = v3HuaGuoShan_RightTop;
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
            {
                texName += "map_shuiliandong";
                v3Cur_LeftBottom = v3BangPaiLingDi_LeftBottom;
                v3Cur_RightTop = v3BangPaiLingDi_RightTop;
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.CountryNanTianMen)
            {
                texName += "map_nantianmen";
                v3Cur_LeftBottom = v3NanTianMen_LeftBottom;
                v3Cur_RightTop = v3NanTianMen_RightTop;
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.CountryWangCheng || SceneManager.Instance.m_curSceneType == SceneType.CountryEnemyWangCheng)
            {
                texName += "map_wangcheng";
                v3Cur_LeftBottom = v3WangCheng_LeftBottom;
                v3Cur_RightTop = v3WangCheng_RightTop;
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.CountryMonsterMap || SceneManager.Instance.m_curSceneType == SceneType.CountryEnumyMonsterMap)
            {
                texName += "map_youmingbianjing";
                v3Cur_LeftBottom = v3YouMingZhiJie_LeftBottom;
                v3Cur_RightTop = v3YouMingZhiJie_RightTop;
            }
        }
        else
        {
            switch (mapIndex)
            {
                case 111:
                    {
                        texName += "map_wangcheng";
                        v3Cur_LeftBottom = v3WangCheng_LeftBottom;
                        v3Cur_RightTop = v3WangCheng_RightTop;
                        break;
                    }
                case 112:
                    {
                        texName += "map_wangcheng";
                        v3Cur_LeftBottom = v3WangCheng_LeftBottom;
                        v3Cur_RightTop = v3WangCheng_RightTop;
                        break;
                    }
                case 113:
                    {
                        texName += "map_wangcheng";
                        v3Cur_LeftBottom = v3WangCheng_LeftBottom;
                        v3Cur_RightTop = v3WangCheng_RightTop;
                        break;
                    }
                case 114:
                    {
                        texName += "map_bianjing";
                        v3Cur_LeftBottom = v3BianJing_LeftBottom;
                        v3Cur_RightTop = v3BianJing_RightTop;
                        break;
                    }
                case 115:
                    {
                        texName += "map_huaguoshan";
                        v3Cur_LeftBottom = v3HuaGuoShan_LeftBottom;
                        v3Cur_RightTop = v3HuaGuoShan_RightTop;
                        break;
                    }
                case 306:
                    {
                        texName += "map_nantianmen";
                        v3Cur_LeftBottom = v3NanTianMen_LeftBottom;
                        v3Cur_RightTop = v3NanTianMen_RightTop;
                        break;
                    }
                default:
                    break;
            }
        }

        SetMapTexture(texName);
    }

    void SetMapTexture(string texName)
    {
        SetTexture(map, texName);
        SetActive(map, false);
        SetActive(map, true);
    }

    /// <summary>
    /// Activates the root whose key equals key and deactivates every other one. A key not in the
    /// dictionary, such as -1, turns them all off.
    /// </summary>
    void SetMapColliderOn(int key)
    {
        Dictionary<int, GameObject>.Enumerator colliderRootEnum = dictMapColliderRoot.GetEnumerator();
        while (colliderRootEnum.MoveNext())
        {
            if (colliderRootEnum.Current.Key == key)
            {
                SetActive(colliderRootEnum.Current.Value, true);
            }
            else
            {
                SetActive(colliderRootEnum.Current.Value, false);
            }
        }
    }

    void SetMapColliderAllOff()
    {
        SetMapColliderOn(-1);
    }

    /// <summary>
    /// Creates the scroll view only once per window object; later builds reuse it and just refill
    /// it. The UITable is set to one column pinned top-left, so the two sections stack vertically.
    /// </summary>
    void InitScrollView()
    {
        if (m_npcScrollView == null)
        {
            m_npcScrollView = new TortaDorScollView(m_npcScrollViewRootNode, m_npcScrollConstructList, ScrollViewDirection.SVD_Vertical, null);
            
            m_npcScrollView.m_hasShowd = false;

            uiTable = TortaDorTools.GetOrAddComponent<UITable>(m_npcScrollView.m_itemParentTrans.gameObject);
            uiTable.pivot = UIWidget.Pivot.TopLeft;
            uiTable.cellAlignment = UIWidget.Pivot.Top;
            uiTable.columns = 1;
        }
    }

    /// <summary>
    /// Refills both scroll sections from freshly filtered lists. Each CScrollGet callback hands a
    /// section's root to ShowListData together with that section's list, open flag and node names.
    /// </summary>
    void RefreshScrollView()
    {
        GetNPCAndSendPointList();

        //------------------------------------------ NPC List ------------------------------------------
        List<CScrollGet> TempGetList = new List<CScrollGet>();

        TempGetList.Add(new CScrollGet(0, 1, (Transform trans, int transIndex) =>
        {
            ShowListData(1, isNpcOpen, trans, npcList, "npc_root_node", "npc_list_root", "npc_child_node_");
        }));

        //-------------------------------------------- 传送点 list -------------------------------------

        TempGetList.Add(new CScrollGet(1, 1, (Transform trans, int transIndex) =>
        {
            ShowListData(2, isPointOpen, trans, sendPointList, "point_root_node", "point_list_root", "send_point_child_node_");
        }));

        // Old content is cleared before the new section descriptions are applied and the scroll
        // position is reset.
        m_npcScrollView.Clear();
        m_npcScrollView.GetScrollView(TempGetList, true);
        m_npcScrollView.ResetScrollView(true);
     }

    void FixCameraPositon()
    {
        uiTable.Reposition();
        m_npcScrollView.GetCamera().transform.localPosition = new Vector3(142, -207, 0);
    }

    /// <summary>
    /// Walks every row of the ResMiniMapList table and routes it into npcList or sendPointList.
    /// From the world map the row must belong to the browsed map: 111-113 are scene 1 of countries
    /// 1-3, 114 is scene 2, 115 scene 3 and 306 scene 6. A country other than the player's own
    /// counts as enemy. Otherwise the scene-type overload decides.
    /// </summary>
    void GetNPCAndSendPointList()
    {
        Dictionary<object, ProtoBuf.IExtensible> dict = new Dictionary<object, ProtoBuf.IExtensible>();
        dict = ResourceSys.Instance.GetTable<ResMiniMapList>();

        foreach (KeyValuePair<object, ProtoBuf.IExtensible> _item in dict)
        {
            zenrelin.ResMiniMap itemData = _item.Value as zenrelin.ResMiniMap;

            if (IsFromWorldMapWindow())
            {
                bool isEnemyCountry = false;

                // Only the WangCheng indices can be enemy territory; the others keep false.
                switch (mapIndex)
                {
                    case 111:
                        {
                            isEnemyCountry = !IsMyCountry(1);
                            break;
                        }
                    case 112:
                        {
                            isEnemyCountry = !IsMyCountry(2);
                            break;
                        }
                    case 113:
                        {
                            isEnemyCountry = !IsMyCountry(3);
                            break;
                        }
                    case 114:
                        break;
                    case 115:
                        break;
                    case 306:
                        break;
                    default:
                        break;
                }

                switch (mapIndex)
                {
                    case 111:
                        {
                            AddDataToList(itemData, 1, 1, isEnemyCountry);
                            break;
                        }
                    case 112:
                        {
                            AddDataToList(itemData, 1, 2, isEnemyCountry);
                            break;
                        }
                    case 113:
                        {
                            AddDataToList(itemData, 1, 3, isEnemyCountry);
                            break;
                        }
                    case 114:
                        {
                            AddDataToList(itemData, 2);
                            break;
                        }
                    case 115:
                        {
                            AddDataToList(itemData, 3);
                            break;
                        }
                    case 306:
                        {
                            AddDataToList(itemData, 6);
                            break;
                        }
                    default:
                        break;
                }
            }
            else
            {
                // In-scene filtering relies on the scene type alone and needs no map index.
                AddDataToList(itemData);
            }
        }

        print("npcList.Count:" + npcList.Count);

        print("sendPointList.Count:" + sendPointList.Count);
    }

    /// <summary>
    /// Empties every list the build appends to and detaches pooled icons from their send-point
    /// data. allNpcList and allSendPointList may be the same objects as npcList and sendPointList,
    /// in which case those lists are cleared twice.
    /// </summary>
    private void ClearAllDataList()
    {
        npcList.Clear();
        sendPointList.Clear();

        allNpcList.Clear();
        allSendPointList.Clear();

        npcItemList.Clear();
        pointItemList.Clear();

        mapItemList_NPC.Clear();
        mapItemList_SendPoint.Clear();

        ClearSendPointDataAndTag();
    }

    /// <summary>
    /// Retags every pooled icon so the send-point tag no longer matches in DetectPlayerTouch,
    /// forgets its ResMiniMap and disables its collider. AddDataForPlayerTouch restores all three,
    /// but only for icons that get a send point again.
    /// </summary>
    void ClearSendPointDataAndTag()
    {
        Dictionary<int, GameObject>.Enumerator mapItemEnum = dictMapItem.GetEnumerator();
        while (mapItemEnum.MoveNext())
        {
            GameObject item = mapItemEnum.Current.Value;
            item.tag = "huoyanshan_04";
            SendPointData data = item.GetComponent<SendPointData>();
            if (data != null)
            {
                data.ClearData();
            }
            TortaDorTools.GetOrAddComponent<BoxCollider>(item).enabled = false;
        }
    }
  
    /// <summary>
    /// Retries the build every frame until the player object exists and has a level above 0, for
    /// when the window was opened before the player spawned.
    /// </summary>
    void UpdateToGetPlayerInstance()
    {
        if (isPlayerInstanceInit) return;

        if (SceneManager.Instance != null && SceneManager.Instance.player != null && GetPlayerLevel() > 0)
        {
            isPlayerInstanceInit = true;
            InitWindowDetail(true);
        }
    }

    /// <summary>
    /// Returns 0 when there is no scene manager or player; InitWindowDetail treats 0 as not ready.
    /// </summary>
    int GetPlayerLevel()
    {
        if (SceneManager.Instance != null && SceneManager.Instance.player != null)
        {
            return SceneManager.Instance.player.GetLevel();
        }
        return 0;
    }

    /// <summary>
    /// Filters one row for the scene the player is in. Scene ids are CountryBorder 2, MainCity 3,
    /// GuildTerritory 4, NanTianMen 6, WangCheng 1 and monster maps 5; the last two also require
    /// the row's country. Rows need hide == 0, except in the player's own WangCheng and monster
    /// map, where hidden rows are listed too. Enemy scenes check emylevel.
    /// </summary>
    void AddDataToList(zenrelin.ResMiniMap data)
    {
        int level = GetPlayerLevel();

        if (SceneManager.Instance.m_curSceneType == SceneType.CountryBorder)
        {
            //边境
            if (data.scene == 2)
            {
                if (data.type != sendPointType && data.hide == 0)
                {
                    if (CanShowOnPlayerLevel(level, data, false))
                    {
                        npcList.Add(data);
                    }
                }
                else if (data.type == sendPointType && data.hide == 0)
                {
                    if (CanShowOnPlayerLevel(level, data, false))
                    {
                        sendPointList.Add(data);
                    }
                }
            }
        }
        else if (SceneManager.Instance.m_curSceneType == SceneType.MainCity)
        {
            //主城
            if (data.scene == 3)
            {
                if (data.type != sendPointType && data.hide == 0)
                {
                    if (CanShowOnPlayerLevel(level, data, false))
                    {
                        npcList.Add(data);
                    }
                }
                else if (data.type == sendPointType && data.hide == 0)
                {
                    if (CanShowOnPlayerLevel(level, data, false))
                    {
                        sendPointList.Add(data);
                    }
                }
            }
        }
        else if (SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
        {
            //法师领地
            if (data.scene == 4)
            {
                if (data.type != sendPointType && data.hide == 0)
                {
                    if (CanShowOnPlayerLevel(level, data, false))
                    {
                        npcList.Add(data);
                    }
                }
                else if (data.type == sendPointType && data.hide == 0)
                {
                    if (CanShowOnPlayerLevel(level, data, false))
                    {
                        sendPointList.Add(data);
                    }
                }
            }
        }
        else if (SceneManager.Instance.m_curSceneType == SceneType.CountryNanTianMen)
        {
            if (data.scene == 6)
            {
                if (data.type != sendPointType && data.hide == 0)
                {
                    if (CanShowOnPlayerLevel(level, data, false))
                    {
                        npcList.Add(data);
                    }
                }
                else if (data.type == sendPointType && data.hide == 0)
                {
                    if (CanShowOnPlayerLevel(level, data, false))
                    {
                        sendPointList.Add(data);
                    }
                }
            }
        }
        else
        {
            // Map ids above 10 are folded onto a country, e.g. 13 becomes 3, before they are
            // compared with data.country.
            int currentMapID = CCountryBorderPVPSys.Instance.CountryMapID;
            if (currentMapID > 10)
            {
                currentMapID -= 10;
            }

            if (SceneManager.Instance.m_curSceneType == SceneType.CountryWangCheng)
            {
                //我的国家王城
                if (data.scene == 1 && data.country == currentMapID)
                {
                    if (data.type != sendPointType)
                    {
                        if (CanShowOnPlayerLevel(level, data, false))
                        {
                            npcList.Add(data);
                        }
                    }
                    else if (data.type == sendPointType)
                    {
                        if (CanShowOnPlayerLevel(level, data, false))
                        {
                            sendPointList.Add(data);
                        }
                    }
                }
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.CountryMonsterMap)
            {
                //本国的屠魔点
                if (data.scene == 5 && data.country == currentMapID)
                {
                    if (data.type != sendPointType)
                    {
                        if (CanShowOnPlayerLevel(level, data, false))
                        {
                            npcList.Add(data);
                        }
                    }
                    else if (data.type == sendPointType)
                    {
                        if (CanShowOnPlayerLevel(level, data, false))
                        {
                            sendPointList.Add(data);
                        }
                    }
                }
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.CountryEnemyWangCheng)
            {
                //敌国国家
                if (data.scene == 1 && data.country == currentMapID)
                {
                    // Enemy scenes require hide == 0 and use the enemy level threshold.
                    if (data.type != sendPointType)
                    {
                        if (data.hide == 0)
                        {
                            if (CanShowOnPlayerLevel(level, data, true))
                            {
                                npcList.Add(data);
                            }
                        }
                    }
                    else if (data.type == sendPointType && data.hide == 0)
                    {
                        if (CanShowOnPlayerLevel(level, data, true))
                        {
                            sendPointList.Add(data);
                        }
                    }
                }
            }
            else if (SceneManager.Instance.m_curSceneType == SceneType.CountryEnumyMonsterMap)
            {
                //敌国的屠魔点
                if (data.scene == 5 && data.country == currentMapID)
                {
                    if (data.type != sendPointType)
                    {
                        if (data.hide == 0)
                        {
                            if (CanShowOnPlayerLevel(level, data, true))
                            {
                                npcList.Add(data);
                            }
                        }
                    }
                    else if (data.type == sendPointType && data.hide == 0)
                    {
                        if (CanShowOnPlayerLevel(level, data, true))
                        {
                            sendPointList.Add(data);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// World-map variant. With a country id the row must match both scene and country: enemy
    /// countries need hide == 0 and the enemy level, while own countries list hidden rows too.
    /// Without a country id (-1) only the scene is matched and hide is not checked.
    /// </summary>
    void AddDataToList(zenrelin.ResMiniMap data, int tableSceneId, int tableCountryId = -1, bool isEnemyCountry = false)
    {
        int level = GetPlayerLevel();

        if (tableCountryId != -1)
        {
            if (data.scene == tableSceneId && data.country == tableCountryId)
            {
                if (isEnemyCountry)
                {
                    if (data.type != sendPointType && data.hide == 0)
                    {
                        if (CanShowOnPlayerLevel(level, data, true))
                        {
                            npcList.Add(data);
                        }
                    }
                    else if (data.type == sendPointType && data.hide == 0)
                    {
                        if (CanShowOnPlayerLevel(level, data, true))
                        {
                            sendPointList.Add(data);
                        }
                    }
                }
                else
                {
                    if (data.type != sendPointType)
                    {
                        if (CanShowOnPlayerLevel(level, data, false))
                        {
                            npcList.Add(data);
                        }
                    }
                    else if (data.type == sendPointType)
                    {
                        if (CanShowOnPlayerLevel(level, data, false))
                        {
                            sendPointList.Add(data);
                        }
                    }
                }
            }
        }
        else
        {
            if (data.scene == tableSceneId)
            {
                if (data.type != sendPointType)
                {
                    if (CanShowOnPlayerLevel(level, data, false))
                    {
                        npcList.Add(data);
                    }
                }
                else if (data.type == sendPointType)
                {
                    if (CanShowOnPlayerLevel(level, data, false))
                    {
                        sendPointList.Add(data);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Scene 4 rows always use ganglevel, whatever isInEnemyCountry says. Other rows use emylevel
    /// in enemy territory and openlevel elsewhere. Example: openlevel 30 shows the row at level 30
    /// but not at 29.
    /// </summary>
    private bool CanShowOnPlayerLevel(int level, ResMiniMap data, bool isInEnemyCountry)
    {
        if (data.scene == 4)
        {
            if (level >= data.ganglevel) return true;
        }
        else if (isInEnemyCountry)
        {
            if (level >= data.emylevel) return true;
        }
        else
        {
            if (level >= data.openlevel) return true;
        }
        return false;
    }

    /// <summary>
    /// Fills one scroll section; idx 1 is the NPC section and 2 the send-point section. The fixed
    /// number of child rows under the list root caps how many entries can show. Row i shows list[i]
    /// with its note as label and is named prefix plus i. Rows past the list are hidden, and
    /// entries past the rows are never shown.
    /// </summary>
    void ShowListData(int idx, bool isOpen, Transform trans, List<zenrelin.ResMiniMap> list, string transName, string listRootName, string childNamePrefix)
    {
        // Caches the section's header parts for SetListOpen and SetRootNodeChecked, then applies
        // the stored open state.
        if (idx == 1)
        {
            npcRootNode = trans;
            npcRootNode_Arrow = GetTrans(npcRootNode, "arrow");
            npcRootNode_BgChecked = GetTrans(npcRootNode, "bg_root_check");
            npcListRoot = GetTrans(trans, listRootName);
            SetActive(npcRootNode_BgChecked, isOpen);
            SetRootNodeChecked(isOpen, NodeType.NPC);
        }

        if (idx == 2)
        {
            pointRootNode = trans;
            pointRootNode_Arrow = GetTrans(pointRootNode, "arrow");
            pointRootNode_BgChecked = GetTrans(pointRootNode, "bg_root_check");
            pointListRoot = GetTrans(trans, listRootName);
            SetActive(pointRootNode_BgChecked, isOpen);
            SetRootNodeChecked(isOpen, NodeType.SEND_POINT);
        }

        //列表item数据
        trans.name = transName;
        // The header was just renamed so HandleWidgetClick can match npc_root_node or
        // point_root_node. transListRoot ends up pointing at whichever section was filled last.
        transListRoot = GetTrans(trans, listRootName);
        transListRoot.gameObject.SetActive(isOpen);

        List<Transform> childrenList = new List<Transform>();
        for (int i = 0; i < transListRoot.childCount; i++)
        {
            childrenList.Add(transListRoot.GetChild(i));
            if (i < list.Count)
            {
                if (list[i] != null)
                {
                    SetActive(childrenList[i], true);
                    SetLabel(childrenList[i], list[i].note, true);
                    // The numeric suffix is how OnNpcChildClicked, OnCSDChildClicked and
                    // AutoMoveToTarget find the entry again.
                    childrenList[i].transform.name = childNamePrefix + i.ToString();
                    childrenList[i].gameObject.SetActive(true);

                    //con all checked off
                    SetActive(GetTrans(childrenList[i], "bg_check"), false);

                    // Rows are appended in list order, which keeps npcItemList[i] paired with
                    // npcList[i] for GetChildNodeTransform.
                    if (idx == 1)
                    {
                        npcItemList.Add(childrenList[i]);
                    }
                    else if (idx == 2)
                    {
                        pointItemList.Add(childrenList[i]);
                    }

                }
                else
                {
                    childrenList[i].gameObject.SetActive(false);
                }
            }
            else
            {
                childrenList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the overlay whose key equals idx and hides the rest; -1 hides all of them.
    /// </summary>
    void ShowOrHideMonsters(int idx)
    {
        Dictionary<int, UnityEngine.Transform>.Enumerator monsterEnum = dictMonsterList.GetEnumerator();
        while (monsterEnum.MoveNext())
        {
            if (monsterEnum.Current.Key == idx)
            {
                SetActive(monsterEnum.Current.Value, true);
            }
            else
            {
                SetActive(monsterEnum.Current.Value, false);
            }
        }
    }

    /// <summary>
    /// Assigns pooled icons, then positions each from its table coordinates and sets its sprite and
    /// label.
    /// </summary>
    void ShowMapItems()
    {
        InitMapItemList();
        // From here on UpdatePlayerUIPositionAndRotation may place the arrow.
        isMapUIGen = true;

        for (int i = 0; i < mapItemList_NPC.Count; i++)
        {
            UnityEngine.Transform trans = mapItemList_NPC[i];
            SetUIPosition(NodeType.NPC, i, trans);
            SetMapItemSpriteAndLabel(NodeType.NPC, i, trans);
        }

        for (int i = 0; i < mapItemList_SendPoint.Count; i++)
        {
            UnityEngine.Transform trans = mapItemList_SendPoint[i];
            SetUIPosition(NodeType.SEND_POINT, i, trans);
            SetMapItemSpriteAndLabel(NodeType.SEND_POINT, i, trans);
        }
    }

    /// <summary>
    /// Distributes the ten pooled icons. All are deactivated first, NPC entries take keys 0 upward,
    /// and send points continue from the first free key. With 4 NPCs and 3 send points, keys 0-3
    /// become NPC icons and 4-6 send-point icons. Entries that would need key 10 or more get no
    /// icon.
    /// </summary>
    void InitMapItemList()
    {
        // Plain reference assignment: both fields now point at the same list objects as npcList
        // and sendPointList.
        allNpcList = npcList;
        allSendPointList = sendPointList;
        int npcItemNum = allNpcList.Count;
        int sendPointItemNum = allSendPointList.Count;

        GameObject orgItemNode = mapItemPrefab.gameObject;
        GameObject newNode = null;

        int startIndexForAddSendPointItem = 0;

        // The pool is created only on the first build; later builds reuse the same ten objects.
        if (dictMapItem.Count <= 0)
        {
            for (int i = 0; i < 10; i++)
            {
                newNode = InstantiateChild(orgItemNode, mapItemRoot);
                dictMapItem.Add(i, newNode);
            }
        }

        if (dictMapItem.Count >= 0)
        {
            Dictionary<int, UnityEngine.GameObject>.Enumerator mapItemEnum = dictMapItem.GetEnumerator();
            while (mapItemEnum.MoveNext())
            {
                mapItemEnum.Current.Value.SetActive(false);
            }
        }

        for (int i = 0; i < npcItemNum; i++)
        {
            if (dictMapItem.ContainsKey(i))
            {
                newNode = dictMapItem[i];
                newNode.SetActive(true);
                mapItemList_NPC.Add(newNode.transform);
                startIndexForAddSendPointItem++;
            }
        }

        newNode = null;

        int sendPointIndex = 0;

        for (int i = 0; i < sendPointItemNum; i++)
        {
            sendPointIndex = i + startIndexForAddSendPointItem;

            if (dictMapItem.ContainsKey(sendPointIndex))
            {
                newNode = dictMapItem[sendPointIndex];
                newNode.SetActive(true);
                mapItemList_SendPoint.Add(newNode.transform);
                // Index i works here because send-point icons are appended in the same order as
                // allSendPointList.
                AddDataForPlayerTouch(mapItemList_SendPoint[i], allSendPointList[i]);
            }
        }
    }

    /// <summary>
    /// Clones the prefab under parent and resets local position, rotation and scale, so the copy
    /// starts at the parent's origin with unit size.
    /// </summary>
    GameObject InstantiateChild(GameObject prefab, Transform parent)
    {
        GameObject newNode = Instantiate(prefab);
        newNode.transform.parent = parent;
        newNode.transform.localPosition = Vector3.zero;
        newNode.transform.localRotation = Quaternion.identity;
        newNode.transform.localScale = Vector3.one;
        return newNode;
    }

    /// <summary>
    /// Attaches the ResMiniMap to the icon and gives it an enabled 30×30 collider tagged as a send
    /// point. DetectPlayerTouch looks for that tag and OnSendPointIconClick reads the data back.
    /// </summary>
    void AddDataForPlayerTouch(Transform node, ResMiniMap data)
    {
        SendPointData temp = null;
        temp = TortaDorTools.GetOrAddComponent<SendPointData>(node.gameObject);
        if (temp != null)
        {
            temp.ClearData();
            temp.SaveData(data);
        }

        BoxCollider boxCollider = TortaDorTools.GetOrAddComponent<BoxCollider>(node.gameObject);
        if (boxCollider != null)
        {
            // Component.tag sets the tag of the whole GameObject, the same object
            // ClearSendPointDataAndTag retags.
            boxCollider.tag = mapSendPointTag;
            boxCollider.size = new Vector3(30, 30, 0);
            boxCollider.enabled = true;
        }
    }

    /// <summary>
    /// Reads the entry's table x/y/z and places the icon at the matching map point.
    /// </summary>
    void SetUIPosition(NodeType type, int idx, Transform uiTrans)
    {
        zenrelin.ResMiniMap data = new zenrelin.ResMiniMap();
        if (type == NodeType.NPC)
        {
            data = npcList[idx];
        }
        else if (type == NodeType.SEND_POINT)
        {
            data = sendPointList[idx];
        }

        Vector3 wrdPos = new Vector3(data.x, data.y, data.z);

        SetUILocalPosition(wrdPos, uiTrans);
    }

    /// <summary>
    /// Linear mapping from world x/z inside the current bounds to the map texture's local space.
    /// Example on WangCheng with a 512-wide texture widget: x 82.5 gives xRatio (82.5 + 20) / 205 =
    /// 0.5, and the icon lands 512 × 0.5 × 230/256 = 230 units right of the texture's left edge.
    /// Points outside the bounds give ratios outside 0..1 and land off the texture.
    /// </summary>
    void SetUILocalPosition(Vector3 wrdPos, Transform ui)
    {
        float xRegion = Mathf.Abs(v3Cur_RightTop.x - v3Cur_LeftBottom.x);
        float yRegion = Mathf.Abs(v3Cur_RightTop.z - v3Cur_LeftBottom.z);

        //0--1
        float xRatio = (wrdPos.x - v3Cur_LeftBottom.x) / xRegion;
        float yRatio = (wrdPos.z - v3Cur_LeftBottom.z) / yRegion;

		Vector3 mapLocalPos = map.transform.localPosition;
		mapLocalPos.z = 0;
		int mapWidth = map.GetComponent<UIWidget>().width;
        int mapHeight = map.GetComponent<UIWidget>().height;
		// The texture's lower-left corner, assuming a centred pivot. The integer halving drops half a
		// unit on odd sizes.
		Vector3 mapLowerLeftPos = new Vector3(mapLocalPos.x - mapWidth / 2, mapLocalPos.y - mapHeight / 2, 0);

        Vector3 itempos;
        // Rotated maps: larger world z moves left and larger world x moves up.
        if (isBPLDorYMZJ)
        {
            itempos = new Vector3(mapLowerLeftPos.x + mapWidth * (1 - yRatio) * scaleX, mapLowerLeftPos.y + mapHeight * xRatio, 0);
        }
        else
        {
            itempos = new Vector3(mapLowerLeftPos.x + mapWidth * xRatio * scaleX, mapLowerLeftPos.y + mapHeight * yRatio, 0);
        }

        ui.localPosition = itempos;
    }

    /// <summary>
    /// Chooses the icon sprite by data.type, with separate sprites for types 2-4 in enemy WangCheng
    /// territory. Only send points (type 10) get a text label, taken from note, and unknown types
    /// fall back to ico_copper. The NPC sprite is 24×40 and every other sprite 26×28.
    /// </summary>
    void SetMapItemSpriteAndLabel(NodeType type, int idx, Transform trans)
    {
        zenrelin.ResMiniMap data = new zenrelin.ResMiniMap();
        if (type == NodeType.NPC)
        {
            data = allNpcList[idx];
        }
        else if (type == NodeType.SEND_POINT)
        {
            data = allSendPointList[idx];
        }
        else
        {
            data = null;
        }

        string spName = string.Empty;
        string labelName = string.Empty;

        // Clears any label left from a previous use of this pooled icon before the new one is set.
        SetMapItemLabel(trans, labelName);

        if (IsInEnemyKingCity())
        {
            //敌国
            switch (data.type)
            {
                case 1:
                    {
                        spName = "ico_map_biaoche";
                        break;
                    }
                case 2:
                    {
                        spName = "ico_map_jing01";
                        break;
                    }
                case 3:
                    {
                        spName = "ico_map_mitan01";
                        break;
                    }
                case 4:
                    {
                        spName = "ico_map_diaoxiang01";
                        break;
                    }
                case 5:
                    {
                        spName = "ico_map_npc";
                        break;
                    }
                case 10:
                    {
                        spName = "ico_map_chuangsong";
                        labelName = data.note;
                        break;
                    }
                default:
                    {
                        spName = "ico_copper";
                        break;
                    }
            }
        }
        else
        {
            switch (data.type)
            {
                case 1:
                    {
                        spName = "ico_map_biaoche";
                        break;
                    }
                case 2:
                    {
                        spName = "ico_map_jing";
                        break;
                    }
                case 3:
                    {
                        spName = "ico_map_mitan";
                        break;
                    }
                case 4:
                    {
                        spName = "ico_map_diaoxiang";
                        break;
                    }
                case 5:
                    {
                        spName = "ico_map_npc";
                        break;
                    }
                case 10:
                    {
                        spName = "ico_map_chuangsong";
                        labelName = data.note;
                        break;
                    }
                default:
                    {
                        spName = "ico_copper";
                        break;
                    }
            }
        }

        int spWidth = 0;
        int spHeight = 0;
        UISprite spTemp = trans.GetComponent<UISprite>();

        if (spName.Equals("ico_map_npc"))
        {
            spWidth = 24;
            spHeight = 40;
        }
        else
        {
            spWidth = 26;
            spHeight = 28;
        }

        SetSpriteSize(spTemp, spWidth, spHeight);
        SetSprite(trans, spName);
        SetMapItemLabel(trans, labelName);
        UILabel childLabel = trans.GetComponentInChildren<UILabel>();

        // Send points in scene 2 with aftcountry 1 get their label above the icon; all others get
        // it below.
        if (data.aftcountry == 1 && data.scene == 2 && data.type == sendPointType)
        {
            SetLabelOnTop(childLabel);
        }
        else
        {
            SetLabelOnBottom(childLabel);
        }
    }

    private void SetSpriteSize(UISprite sprite, int width, int height)
    {
        sprite.width = width;
        sprite.height = height;
    }

    /// <summary>
    /// Keeps the label's distance from the icon but forces it above: a local y of -15 becomes 15.
    /// </summary>
    private void SetLabelOnTop(UILabel label)
    {
        Vector3 temp = label.transform.localPosition;
        float y = temp.y;
        y = Mathf.Abs(y);
        temp.y = y;
        label.transform.localPosition = temp;
    }

    /// <summary>
    /// Mirror of SetLabelOnTop: a local y of 15 becomes -15, and -15 stays as it is.
    /// </summary>
    private void SetLabelOnBottom(UILabel label)
    {
        Vector3 temp = label.transform.localPosition;
        float y = temp.y;
        y = -Mathf.Abs(y);
        temp.y = y;
        label.transform.localPosition = temp;
    }

    /// <summary>
    /// Team event handler, ignored while the window is closed. For a team-data update p1 is a list
    /// of (id, flags) pairs, and any entry in it triggers one refresh. Every other event refreshes
    /// directly.
    /// </summary>
    void UpdateFriendUI(EEventType eventId, object p1, object p2)
    {
        if (!m_open) return;

        if (eventId == EEventType.UI_Msg_UpdateTeamData)
        {
            //p1  array[<rid,(information)>]
            uint flags = 68u;
            List<KeyValuePair<long, uint>> teammatesChanged = (List<KeyValuePair<long, uint>>)p1;
            for (int i = 0, imax = teammatesChanged.Count; i < imax; i++)
            {
                if ((teammatesChanged[i].Value | flags) > 0)
                {
                    ShowFriendUI();
                    break;
                }
            }
        }
        else
        {
            //p1  null p1 rid
            ShowFriendUI();
        }
    }

    /// <summary>
    /// Positions teammate markers for members on the drawn map; outside a team, any shown markers
    /// are hidden. Each qualifying member takes the next marker. Markers still active from the
    /// previous pass are only moved, new ones are activated, and markers beyond the new count are
    /// hidden.
    /// </summary>
    void ShowFriendUI()
    {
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

        List<TeammateData> friendDataList = TeamSys.Instance.GetTeammatesData();
        var teammateCount = friendDataList.Count;
        if (teammateCount > 0)
        {
            var lastFriendCnt = curMapFriendCnt;
            curMapFriendCnt = 0;
            tortador.TeamMember friendData = null;
            Vector3 pos = Vector3.zero;

            for (var i = 0; i < teammateCount; ++i)
            {
                friendData = friendDataList[i].netData;

                // A member counts when it is not the local player, its online field is not above
                // 0, and its map index equals curOpenMapIndex.
                if (friendData.rid != CAccMgr.Instance.RID && friendData.online <= 0 && curOpenMapIndex == GetMapIndexByFriendData(friendData))
                {
                    if (friendData.type == 1)
                    {
                        // Type 1 members report positions in hundredths, e.g. posx 12345 becomes
                        // 123.45; other members' values are used as they are.
                        pos = new Vector3(friendData.posx * 0.01f, friendData.posy * 0.01f, friendData.posz * 0.01f);
                    }
                    else
                    {
                        pos = new Vector3((float)friendData.posx, (float)friendData.posy, (float)friendData.posz);
                    }

                    // Markers below lastFriendCnt are still active from the previous pass.
                    if (curMapFriendCnt >= lastFriendCnt)
                    {
                        transFriendList[curMapFriendCnt].gameObject.SetActive(true);
                    }
                    SetUILocalPosition(pos, transFriendList[curMapFriendCnt]);
                    curMapFriendCnt++;
                }
            }

            if (curMapFriendCnt < lastFriendCnt)
            {
                for (int i = curMapFriendCnt; i < lastFriendCnt; i++)
                {
                    SetActive(transFriendList[i], false);
                }
            }
        }
    }

    /// <summary>
    /// Creates TeammateNum - 1 markers, one per other member: label hidden, friend sprite at 18×18,
    /// drawn one depth below the player arrow (or at 1001 without an arrow), and left inactive. It
    /// returns at once when at least that many markers exist.
    /// </summary>
    void InitFriendUIResource()
    {
        if (transFriendList.Count >= TeamSys.Instance.TeammateNum - 1)
            return;

        GameObject go = null;
        for (int i = 0, imax = TeamSys.Instance.TeammateNum - 1; i < imax; ++i)
        {
            go = InstantiateChild(mapItemPrefab.gameObject, mapItemRoot);
            go.name = "friend_" + i;
            SetActive(GetTrans(go.transform, "label_name"), false);
            SetSprite(go.transform, "ico_map_friend");

            var sprite = go.GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.width = 18;
                sprite.height = 18;
                if (playerItem != null)
                {
                    //前提playerItem的depth > 0，低于player
                    int playerItemDepth = TortaDorTools.GetOrAddComponent<UISprite>(playerItem.gameObject).depth;
                    sprite.depth = playerItemDepth - 1;
                }
                else
                {
                    sprite.depth = 1001;
                }
            }

            SetActive(go, false);
            transFriendList.Add(go.transform);
        }
    }

    void HideAllFriendUI()
    {
        for (int i = 0; i < transFriendList.Count; i++)
        {
            SetActive(transFriendList[i], false);
        }
    }

    /// <summary>
    /// Converts a member's reported type and scene id into the window's map index. Type 1 scene 4
    /// is 115, and scene ids of 10000 or more are 240. Type 2 maps 1-3 to 111-113, 101 to 114,
    /// 11-13 to 251-253 and 102 to 306. Anything else gives -1.
    /// </summary>
    int GetMapIndexByFriendData(tortador.TeamMember data)
    {
        if (data.type == 1)
        {
            if (data.scene_id == 4)
            {
                return 115;
            }
            else if (data.scene_id >= 10000)
            {
                return 240;
            }
        }
        else if (data.type == 2)
        {
            if (data.scene_id == 1)
            {
                return 111;
            }
            else if (data.scene_id == 2)
            {
                return 112;
            }
            else if (data.scene_id == 3)
            {
                return 113;
            }
            else if (data.scene_id == 101)
            {
                return 114;
            }
            else if (data.scene_id == 11)
            {
                return 251;
            }
            else if (data.scene_id == 12)
            {
                return 252;
            }
            else if (data.scene_id == 13)
            {
                return 253;
            }
            else if (data.scene_id == 102)
            {
                return 306;
            }
        }

        return -1;
    }

    /// <summary>
    /// Chooses the enemy sprite set. From the world map, a browsed WangCheng (111-113) counts when
    /// it is not the player's country; in the current scene, only CountryEnemyWangCheng counts.
    /// </summary>
    private bool IsInEnemyKingCity()
    {
        if (IsFromWorldMapWindow())
        {
            switch (mapIndex)
            {
                case 111:
                    {
                        return !IsMyCountry(1);
                    }
                case 112:
                    {
                        return !IsMyCountry(2);
                    }
                case 113:
                    {
                        return !IsMyCountry(3);
                    }
                case 114:
                    return false;
                case 115:
                    return false;
                default:
                    return false;
            }
        }
        else
        {
            if (SceneManager.Instance.m_curSceneType == SceneType.CountryEnemyWangCheng)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Static so MoveToDestSceneNpc can use it; it reads the player directly and needs a live
    /// player.
    /// </summary>
    public static bool IsMyCountry(int countryId)
    {
        return SceneManager.Instance.player.GetCountry() == countryId;
    }

    void SetMapItemLabel(Transform trans, string name)
    {
        Transform label_node = GetTrans(trans, "label_name");
        SetLabel(label_node, name);
    }

    /// <summary>
    /// Click dispatch by GameObject name. Fixed names go to their handlers, and list rows are
    /// matched by substring because their names carry an index suffix.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        // A click rejected by CheckBtnCanClick skips the base handler too.
        if (CheckBtnCanClick(gb, false) == false)
            return;

        base.HandleWidgetClick(gb);

        if (gb == null) return;

        switch (gb.name)
        {
            case "btn_close":
                OnCloseClicked();
                break;
            case "btn_switch":
                OnSwitchButtonClicked();
                break;
            case "npc_root_node":
                OnNpcClicked();
                break;
            case "point_root_node":
                OnChuanSongDianClicked();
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
            case "btn_nantianmen":
                OnNanTianMenClicked();
                break;
            default:
                if (gb.name.Contains("npc_child_node"))
                {
                    OnNpcChildClicked(gb);
                }
                else if (gb.name.Contains("send_point_child_node"))
                {
                    OnCSDChildClicked(gb);
                }
                break;
        }
    }

    void OnCloseClicked()
    {
        InitWindow(false, 0);
    }

    /// <summary>
    /// Common step for every world-map country button: it marks the pick, returns to the map view,
    /// and switches the build to mapIndex mode before the window manager is asked for the window.
    /// </summary>
    private void OnWorldMapCountryClicked()
    {
        isWorldMapSelectAny = true;
        HideWorldMap();
        isFromWorldMapWindow = true;
    }

    /// <summary>
    /// Toggles between the world map and the map view. Leaving the world map without a pick
    /// rebuilds for the player's own scene. When that rebuild runs it already hides the world map,
    /// so the following HideWorldMap returns at once. The wrong-area marker is hidden either way.
    /// </summary>
    void OnSwitchButtonClicked()
    {
        if (isWorldMapShow)
        {
            if (!isWorldMapSelectAny)
            {
                mapIndex = 0;
                isFromWorldMapWindow = false;
                InitWindowDetail(true);
            }
            HideWorldMap();
        }
        else
        {
            ShowWorldMap();
        }
        Hide(wrongItem);
    }

    void OnNpcClicked()
    {
        SetListOpen(true);
    }

    /// <summary>
    /// Takes the single character after the last underscore as the row index, e.g. npc_child_node_3
    /// gives 3, checks that row and starts moving to the entry.
    /// </summary>
    void OnNpcChildClicked(GameObject go)
    {
        string name = go.name;
        int endFlagIndex = name.LastIndexOf('_');
        int index = Convert.ToInt32(name[endFlagIndex + 1].ToString());
        SetNodeChecked(NodeType.NPC, index);
        AutoMoveToTarget(go, true);
    }

    void OnChuanSongDianClicked()
    {
        SetListOpen(false);
    }

    /// <summary>
    /// Accordion toggle: clicking a section header flips that section and always closes the other.
    /// From NPC open, clicking the send-point header gives NPC closed and send points open;
    /// clicking it again closes both.
    /// </summary>
    void SetListOpen(bool isNpc)
    {
        if (isNpc == true)
        {
            isNpcOpen = !isNpcOpen;
            isPointOpen = false;
        }
        else
        {
            isPointOpen = !isPointOpen;
            isNpcOpen = false;
        }
        npcListRoot.gameObject.SetActive(isNpcOpen);
        SetRootNodeChecked(isNpcOpen, NodeType.NPC);
        pointListRoot.gameObject.SetActive(isPointOpen);
        SetRootNodeChecked(isPointOpen, NodeType.SEND_POINT);
        // Restacks the sections after their visible heights changed and stops any scroll in
        // progress.
        uiTable.Reposition();
        m_npcScrollView.StopScroll();
        
    }
    void OnCSDChildClicked(GameObject go)
    {
        string name = go.name;
        int endFlagIndex = name.LastIndexOf('_');
        int index = Convert.ToInt32(name[endFlagIndex + 1].ToString());
        SetNodeChecked(NodeType.SEND_POINT, index);
        AutoMoveToTarget(go, false);
    }

    /// <summary>
    /// Each country button asks the window manager for country_map_ui_window with its map index as
    /// the state; NanTianMen additionally requires the entry level.
    /// </summary>
    void OnJinLingGuoClicked()
    {
        OnWorldMapCountryClicked();
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_ui_window, true, 111);
    }

    void OnChiYanGuoClicked()
    {
        OnWorldMapCountryClicked();
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_ui_window, true, 112);
    }

    void OnQingQiuGuoClicked()
    {
        OnWorldMapCountryClicked();
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_ui_window, true, 113);
    }

    void OnBianJingClicked()
    {
        OnWorldMapCountryClicked();
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_ui_window, true, 114);
    }

    void OnHuaGuoShanClicked()
    {
        OnWorldMapCountryClicked();
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_ui_window, true, 115);
    }

    /// <summary>
    /// Players below m_enterNantiammenLv get a tip carrying that level and stay on the world map.
    /// Nothing happens if either system instance is missing.
    /// </summary>
    void OnNanTianMenClicked()
    {
        if (CAccMgr.Instance != null && CCountryBorderPVPSys.Instance != null)
        {
            if (CAccMgr.Instance.Level < CCountryBorderPVPSys.Instance.m_enterNantiammenLv)
            {
                ShowTips(TextData.GetText(2000698, new string[] { CCountryBorderPVPSys.Instance.m_enterNantiammenLv.ToString() }));
                return;
            }
            OnWorldMapCountryClicked();
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_ui_window, true, 306);
        }
    }

    /// <summary>
    /// Also releases the scroll view's own objects.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_npcScrollView != null)
        {
            m_npcScrollView.ClearAndDestoryFromMemory();
        }
    }

    /// <summary>
    /// Swaps the map view for the world map and turns the switch button to its return state. It
    /// hides the list by disabling its camera and blocks map taps. isWorldMapSelectAny is reset, so
    /// a later switch back knows no country was picked.
    /// </summary>
    void ShowWorldMap()
    {
        if (isWorldMapShow) return;
        isWorldMapSelectAny = false;

        if (worldMap != null)
        {
            SetActive(worldMap, true);
            SetActive(curMap, false);
        }

        isWorldMapShow = true;
        SetLabel(btnSwitchName, TextData.GetText(2000660));
        SetSprite(btnSwitchIco, "ico_map_changjing");

        HideScrollView();
        WorldMap_SetUIElement();
        canDetectPlayerTouch = false;
    }

    /// <summary>
    /// Reverse of ShowWorldMap. Taps are re-enabled only by a 0.3-second timer, so input right
    /// after the switch is not handled as a map tap.
    /// </summary>
    void HideWorldMap()
    {
        if (!isWorldMapShow) return;

        if (worldMap != null)
        {
            SetActive(worldMap, false);
            SetActive(curMap, true);
        }

        isWorldMapShow = false;
        SetLabel(btnSwitchName, TextData.GetText(2000659));
        SetSprite(btnSwitchIco, "ico_map_word");
        WorldMap_HideAllOutline();

        ShowScrollView();
        // Returning to the map view also refreshes the destination flag and the teammate markers.
        ShowMiniMapDestinationUI();
        ShowFriendUI();
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            canDetectPlayerTouch = true;
        }, 0.3f);
    }

    /// <summary>
    /// Builds the country dictionary the first time the world map opens, then labels each entry as
    /// own or enemy and outlines the player's map.
    /// </summary>
    private void WorldMap_SetUIElement()
    {
        if (dictCountry.Count <= 0)
        {
            wrd_transJinLing = GetTrans(worldMap, "btn_jinlingguo_root");
            wrd_transChiYan = GetTrans(worldMap, "btn_chiyanguo_root");
            wrd_transQingQiu = GetTrans(worldMap, "btn_qingqiuguo_root");
            wrd_transBianJing = GetTrans(worldMap, "btn_bianjing_root");
            wrd_transHuaGuoShan = GetTrans(worldMap, "btn_huaguoshan_root");
            wrd_transNanTianMen = GetTrans(worldMap, "btn_nantianmen_root");

            dictCountry.Add(1, wrd_transJinLing);
            dictCountry.Add(2, wrd_transChiYan);
            dictCountry.Add(3, wrd_transQingQiu);
            dictCountry.Add(114, wrd_transBianJing);
            dictCountry.Add(115, wrd_transHuaGuoShan);
            dictCountry.Add(306, wrd_transNanTianMen);
        }

        // Needs a live player for the country lookup.
        int playerCountryId = SceneManager.Instance.player.GetCountry();

        WorldMap_SetCountryBottomText(playerCountryId);
        WorldMap_ShowCountryOutline(curCountryOrSceneType);
    }

    /// <summary>
    /// The entry whose key equals the player's country gets the own-country text; every other entry
    /// gets the enemy text.
    /// </summary>
    private void WorldMap_SetCountryBottomText(int playerCountryId)
    {
        string childTransName = "text";
        if (dictCountry != null)
        {
            Dictionary<int, UnityEngine.Transform>.Enumerator e = dictCountry.GetEnumerator();
            while (e.MoveNext())
            {
                if (e.Current.Key == playerCountryId)
                {
                    WorldMap_SetCountryBottomText(e.Current.Value, childTransName, CountryType.SelfCountry);
                }
                else
                {
                    WorldMap_SetCountryBottomText(e.Current.Value, childTransName, CountryType.EnemyCountry);
                }
            }
        }
    }

    /// <summary>
    /// Prefixes the text with an NGUI colour tag, yellow for own and red for enemy, before setting
    /// the label.
    /// </summary>
    private void WorldMap_SetCountryBottomText(Transform parent, string childTransName, CountryType type)
    {
        Transform textTrans = GetTrans(parent, childTransName);
        string content = "";
        if (type == CountryType.SelfCountry)
        {
            content = TortaDorString.LinkString(new object[] { "[FFFF00]", TextData.GetText(2000661) });
            SetLabel(textTrans, content);
        }
        else if (type == CountryType.EnemyCountry)
        {
            content = TortaDorString.LinkString(new object[] { "[f82b2b]", TextData.GetText(2000662) });
            SetLabel(textTrans, content);
        }
    }

    /// <summary>
    /// Shows the outline of the entry keyed type and hides the others; -1 hides all. The outlined
    /// entry's world-map player marker copies the map arrow's local rotation.
    /// </summary>
    private void WorldMap_ShowCountryOutline(int type)
    {
        Dictionary<int, UnityEngine.Transform>.Enumerator e = dictCountry.GetEnumerator();
        while (e.MoveNext())
        {
            if (e.Current.Key == type)
            {
                Transform root = e.Current.Value;
                Transform outline = GetTrans(root, "outline");
                Transform tempPlayerItem = GetTrans(root, "player_item_wmap");

                SetActive(outline.gameObject, true);

                if (tempPlayerItem != null && playerItem != null)
                {
                    tempPlayerItem.localEulerAngles = playerItem.localEulerAngles;
                }
            }
            else
            {
                Transform root = e.Current.Value;
                Transform outline = GetTrans(root, "outline");

                if (outline != null)
                {
                    SetActive(outline.gameObject, false);
                }
            }
        }
    }

    private void WorldMap_HideAllOutline()
    {
        Dictionary<int, UnityEngine.Transform>.Enumerator e = dictCountry.GetEnumerator();
        while (e.MoveNext())
        {
            Transform root = e.Current.Value;
            Transform outline = GetTrans(root, "outline");

            SetActive(outline.gameObject, true);
        }
    }

    /// <summary>
    /// The list is shown and hidden through its camera alone; the list objects stay active.
    /// </summary>
    void ShowScrollView()
    {
        m_npcScrollView.GetCamera().enabled = true;
    }

    void HideScrollView()
    {
        m_npcScrollView.GetCamera().enabled = false;
    }

    /// <summary>
    /// Open sections show the arrow at z 0 and the checked background; closed ones turn the arrow
    /// to 90 and hide the background.
    /// </summary>
    void SetRootNodeChecked(bool isShow, NodeType type)
    {
        Transform arrowTrans = null;
        Transform bgTrans = null;

        if (type == NodeType.NPC)
        {
            arrowTrans = npcRootNode_Arrow;
            bgTrans = npcRootNode_BgChecked;
        }
        else if (type == NodeType.SEND_POINT)
        {
            arrowTrans = pointRootNode_Arrow;
            bgTrans = pointRootNode_BgChecked;
        }

        Vector3 arrowEuler = arrowTrans.localEulerAngles;
        if (isShow == true)
        {
            arrowEuler.z = 0f;
            arrowTrans.localEulerAngles = arrowEuler;
            SetActive(bgTrans, true);
        }
        else
        {
            arrowEuler.z = 90f;
            arrowTrans.localEulerAngles = arrowEuler;
            SetActive(bgTrans, false);
        }
    }

    /// <summary>
    /// Moves the check mark to the clicked entry. The previously selected row, if different and
    /// still shown, is unchecked. The new ID is then stored in the static selection and its row is
    /// checked.
    /// </summary>
    void SetNodeChecked(NodeType nodeType, int index)
    {
        Transform trans = null;

        zenrelin.ResMiniMap info = new zenrelin.ResMiniMap();
        if (nodeType == NodeType.NPC)
        {
            info = npcList[index];
        }
        else if (nodeType == NodeType.SEND_POINT)
        {
            info = sendPointList[index];
        }

        if (!reshowNodeCheckedTargetData.IsSameWithCurSelectId(info.ID))
        {
            trans = GetChildNodeTransform(reshowNodeCheckedTargetData.id);
            if (trans != null)
            {
                SetNodeUnChecked(trans);
            }
        }

        reshowNodeCheckedTargetData.SetData(info.ID);
        ShowOrHideNodeChecked(reshowNodeCheckedTargetData);
    }

    /// <summary>
    /// Finds the shown row for a ResMiniMap ID by walking npcList and sendPointList alongside their
    /// row lists. It returns null when the entry has no row, e.g. after switching to a map without
    /// it.
    /// </summary>
    Transform GetChildNodeTransform(int id)
    {
        Transform trans = null;
        for (int i = 0; i < npcItemList.Count; i++)
        {
            if (npcList[i].ID == id)
            {
                return npcItemList[i];
            }
        }

        for (int i = 0; i < pointItemList.Count; i++)
        {
            if (sendPointList[i].ID == id)
            {
                return pointItemList[i];
            }
        }
        return trans;
    }

    void SetNodeChecked(Transform trans)
    {
        SetActive(GetTrans(trans, "bg_check").gameObject, true);
    }

    void SetNodeUnChecked(Transform trans)
    {
        SetActive(GetTrans(trans, "bg_check").gameObject, false);
    }

    /// <summary>
    /// Checks the row of the stored selection if it is on the current lists; each build calls this
    /// to restore the mark.
    /// </summary>
    void ShowOrHideNodeChecked(ReshowNodeCheckedTargetData data)
    {
        Transform trans = null;
        trans = GetChildNodeTransform(data.id);
        if (trans != null)
        {
            SetNodeChecked(trans);
        }
    }

    /// <summary>
    /// Stops any running auto-navigation first, then heads for the row's entry: NPCs by position,
    /// send points through the send-point route.
    /// </summary>
    void AutoMoveToTarget(GameObject go, bool isNPC)
    {
        string name = go.name;
        int endFlagIndex = name.LastIndexOf('_');
        int index = Convert.ToInt32(name[endFlagIndex + 1].ToString());

        zenrelin.ResMiniMap targetInfo = null;

        if (SceneManager.Instance.IsSelfNavMove())
        {
            EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1);
        }

        if (isNPC)
        {
            targetInfo = npcList[index];
            MoveToDestSceneNpc(new Vector3(targetInfo.x, targetInfo.y, targetInfo.z), mapIndex, IsFromWorldMapWindow());
        }
        else
        {
            targetInfo = sendPointList[index];
            MoveToDestSceneBySendPoint(targetInfo);
        }
    }

    /// <summary>
    /// Starts a move to targetPos. With isSameMap true, the destination scene comes from mapIndex;
    /// enemy WangCheng and enemy monster maps send their country id, and other maps send 1. With
    /// false, the move stays in the current scene type and sends CountryMapID % 10 in enemy scenes
    /// (12 gives 2), or -1 elsewhere. AutoMoveToTarget and DetectPlayerTouch pass
    /// IsFromWorldMapWindow() here.
    /// </summary>
    public static void MoveToDestSceneNpc(Vector3 targetPos, int mapIndex, bool isSameMap, System.Action<bool> cb = null)
    {
        SceneObjectData.SceneType destSceneType = SceneObjectData.SceneType.None;
        int destCountryId = -1;

        if (isSameMap)
        {
            switch (mapIndex)
            {
                case 111:
                    {
                        if (IsMyCountry(1))
                        {
                            destSceneType = SceneObjectData.SceneType.CountryWangCheng;
                        }
                        else
                        {
                            destSceneType = SceneObjectData.SceneType.CountryEnemyWangCheng;
                            destCountryId = 1;
                        }

                        break;
                    }
                case 112:
                    {
                        if (IsMyCountry(2))
                        {
                            destSceneType = SceneObjectData.SceneType.CountryWangCheng;
                        }
                        else
                        {
                            destSceneType = SceneObjectData.SceneType.CountryEnemyWangCheng;
                            destCountryId = 2;
                        }
                        break;
                    }
                case 113:
                    {
                        if (IsMyCountry(3))
                        {
                            destSceneType = SceneObjectData.SceneType.CountryWangCheng;
                        }
                        else
                        {
                            destSceneType = SceneObjectData.SceneType.CountryEnemyWangCheng;
                            destCountryId = 3;
                        }
                        break;
                    }
                case 114:
                    {
                        destSceneType = SceneObjectData.SceneType.CountryBorder;
                        break;
                    }
                case 115:
                    {
                        destSceneType = SceneObjectData.SceneType.MainCity;
                        break;
                    }
                case 240:
                    {
                        destSceneType = SceneObjectData.SceneType.GuildTerritory;
                        break;
                    }
                case 306:
                    {
                        destSceneType = SceneObjectData.SceneType.CountryNanTianMen;
                        break;
                    }
                case 251:
                    {
                        if (IsMyCountry(1))
                        {
                            destSceneType = SceneObjectData.SceneType.CountryMonsterMap;
                        }
                        else
                        {
                            destSceneType = SceneObjectData.SceneType.CountryEnumyMonsterMap;
                            destCountryId = 1;
                        }
                        break;
                    }
                case 252:
                    {
                        if (IsMyCountry(2))
                        {
                            destSceneType = SceneObjectData.SceneType.CountryMonsterMap;
                        }
                        else
                        {
                            destSceneType = SceneObjectData.SceneType.CountryEnumyMonsterMap;
                            destCountryId = 2;
                        }
                        break;
                    }
                case 253:
                    {
                        if (IsMyCountry(3))
                        {
                            destSceneType = SceneObjectData.SceneType.CountryMonsterMap;
                        }
                        else
                        {
                            destSceneType = SceneObjectData.SceneType.CountryEnumyMonsterMap;
                            destCountryId = 3;
                        }
                        break;
                    }
                default:
                    break;
            }

            if (destCountryId != -1)
            {
                SceneManager.Instance.HandleMoveToScene(destSceneType, targetPos, cb, destCountryId, 1f, true);
            }
            else
            {
                SceneManager.Instance.HandleMoveToScene(destSceneType, targetPos, cb, 1, 1f, true);
            }
        }
        else
        {
            int countryType = -1;
            if (SceneManager.Instance.m_curSceneType == SceneType.CountryEnemyWangCheng || SceneManager.Instance.m_curSceneType == SceneType.CountryEnumyMonsterMap)
            {
                countryType = CCountryBorderPVPSys.Instance.CountryMapID % 10;
            }
            SceneManager.Instance.HandleMoveToScene(SceneManager.Instance.GetSceneObjectDataType(), targetPos, cb, countryType, 1, true);
        }
    }

    /// <summary>
    /// Send points with npcid 11 or 12 are handed on as a CGG_HANDLE_MOVE event; all others travel
    /// in two steps via MoveToTargetSceneBornPoint.
    /// </summary>
    void MoveToDestSceneBySendPoint(ResMiniMap data)
    {
        if (!IsFromWorldMapWindow())
        {
            MoveToDestSceneBySendPoint_InCurScene(data);
        }
        else
        {
            MoveToDestSceneBySendPoint_InOtherScene(data);
        }
    }

    void MoveToDestSceneBySendPoint_InCurScene(ResMiniMap data)
    {
        if (data.npcid == 11 || data.npcid == 12)
        {
            EventSys.Instance.AddEventNow(EEventType.CGG_HANDLE_MOVE, data.npcid);  //int类型的data.npcid
        }
        else
        {
            MoveToTargetSceneBornPoint(data, false);
        }
    }

    void MoveToDestSceneBySendPoint_InOtherScene(ResMiniMap data)
    {
        if (data.npcid == 11 || data.npcid == 12)
        {
            EventSys.Instance.AddEventNow(EEventType.CGG_HANDLE_MOVE, data.npcid);  //int类型的data.npcid
        }
        else
        {
            MoveToTargetSceneBornPoint(data, false);
        }
    }

    /// <summary>
    /// Two-phase trip. The first call (false) goes to the scene holding the send point, by its
    /// scene and country, at its coordinates; on success it calls again with true after 0.25
    /// seconds. The second call goes to the target scene and country from trans and aftcountry with
    /// a zero position. Scene numbers 1-6 map to WangCheng, CountryBorder, MainCity,
    /// GuildTerritory, monster map and NanTianMen. For 1 and 5, the own or enemy variant depends on
    /// the country.
    /// </summary>
    void MoveToTargetSceneBornPoint(ResMiniMap sendPointData, bool isSendPointInCurrentScene, System.Action<bool> cb = null)
    {
        print("SEND_POINT:" + sendPointData.note + ":" + sendPointData.npcid);

        SceneObjectData.SceneType sceneType = SceneObjectData.SceneType.None;
        int countryId = -1;

        int sceneTypeIdx = -1;

        if (isSendPointInCurrentScene)
        {
            sceneTypeIdx = sendPointData.trans;
            countryId = sendPointData.aftcountry;

            // Scene-6 send points lead to the player's own WangCheng.
            if (sendPointData.scene == 6 && sendPointData.type == sendPointType)
            {
                sceneTypeIdx = 1;
                countryId = GetPlayerCountryId();
            }
        }
        else
        {
            sceneTypeIdx = sendPointData.scene;
            countryId = sendPointData.country;
        }

        switch (sceneTypeIdx)
        {
            case 1:
                {
                    if (IsMyCountry(countryId))
                    {
                        sceneType = SceneObjectData.SceneType.CountryWangCheng;
                    }
                    else
                    {
                        sceneType = SceneObjectData.SceneType.CountryEnemyWangCheng;
                    }
                    break;
                }
            case 2:
                {
                    sceneType = SceneObjectData.SceneType.CountryBorder;
                    break;
                }
            case 3:
                {
                    sceneType = SceneObjectData.SceneType.MainCity;
                    break;
                }
            case 4:
                {
                    sceneType = SceneObjectData.SceneType.GuildTerritory;
                    break;
                }
            case 5:
                {
                    if (IsMyCountry(countryId))
                    {
                        sceneType = SceneObjectData.SceneType.CountryMonsterMap;
                    }
                    else
                    {
                        sceneType = SceneObjectData.SceneType.CountryEnumyMonsterMap;
                    }
                    break;
                }
            case 6:
                {
                    sceneType = SceneObjectData.SceneType.CountryNanTianMen;
                    break;
                }
            default:
                break;
        }

       
        // Scene-6 send points always travel with the player's own country, in both phases.
        if (sendPointData.scene == 6 && sendPointData.type == sendPointType)
        {
            countryId = GetPlayerCountryId();
        }

        Vector3 targetPos = new Vector3(sendPointData.x, sendPointData.y, sendPointData.z);
        if (isSendPointInCurrentScene)
        {
            SceneManager.Instance.HandleMoveToScene(sceneType, Vector3.zero, cb, countryId, 1f, true);
        }
        else
        {

            // The caller's callback is passed only to the second phase, so a failed first move
            // never reaches it.
            System.Action<bool> recursionCb = (suc) =>{

                if (suc)
                {                    
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        MoveToTargetSceneBornPoint(sendPointData, true,cb);
                    }, 0.25f);
                }            
            };

            SceneManager.Instance.HandleMoveToScene(sceneType, targetPos, recursionCb, countryId, 1f, true);
        }
    }

    /// <summary>
    /// Returns -1 when no player exists.
    /// </summary>
    int GetPlayerCountryId()
    {
        if (SceneManager.Instance != null && SceneManager.Instance.player != null)
        {
            return SceneManager.Instance.player.GetCountry();
        }
        return -1;
    }

    int GetCurrentShowCountryID(int _curOpenMapIndex)
    {
        int id = -1;
        switch (_curOpenMapIndex)
        {
            case 111:
                {
                    id = 1;
                    break;
                }
            case 112:
                {
                    id = 2;
                    break;
                }
            case 113:
                {
                    id = 3;
                    break;
                }
            case 251:
                {
                    id = 1;
                    break;
                }
            case 252:
                {
                    id = 2;
                    break;
                }
            case 253:
                {
                    id = 3;
                    break;
                }
            default:
                {
                    id = SceneManager.Instance.player.GetCountry();
                    break;
                }
        }
        return id;
    }

    /// <summary>
    /// Shows the destination flag only while the drawn map is flagMap, nudged from flagPos by 2
    /// units right and 1 up on the texture. On rotated in-scene maps the offsets become x +1 and z
    /// -2. After the axis swap in SetUILocalPosition, this moves the flag in the same screen
    /// direction.
    /// </summary>
    public void ShowMiniMapDestinationUI()
    {
        float offsetX = 2.0f;
        float offsetY = 1.0f;

        if (destItem != null && curOpenMapIndex == flagMap)
        {
            float extraX = offsetX;
            float extraY = offsetY;
            Vector3 tempPos = new Vector3(flagPos.x, flagPos.y, flagPos.z);

            if (IsFromWorldMapWindow())
            {
                extraX = offsetX;
                extraY = offsetY;

            }
            else
            {
                if (SceneManager.Instance.m_curSceneType == SceneType.CountryMonsterMap ||
                    SceneManager.Instance.m_curSceneType == SceneType.CountryEnumyMonsterMap ||
                    SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
                {
                    extraX = offsetY;
                    extraY = -offsetX;
                }
                else
                {
                    extraX = offsetX;
                    extraY = offsetY;

                }
            }

            tempPos.x += extraX;
            tempPos.z += extraY;

            SetActive(destItem, true);
            SetUILocalPosition(tempPos, destItem);
        }
        else
        {
            SetActive(destItem, false);
        }
    }

    /// <summary>
    /// Static entry point that records a navigation target. It turns the destination scene and
    /// country into a map index; CountryEnumyMonsterMap with country 13 becomes 3 and then 253. It
    /// stores the position and refreshes the open window if one exists. Own WangCheng and monster
    /// maps take the country from CCountrySys.
    /// </summary>
    public static void SetMiniMapDestinationUI(SceneObjectData.SceneType destScene, int destCountry, Vector3 pos)
    {
        if (destCountry > 10)
        {
            destCountry -= 10;
        }
        switch (destScene)
        {
            case SceneObjectData.SceneType.MainCity:
                {
                    flagMap = 115;
                    break;
                }
            case SceneObjectData.SceneType.GuildTerritory:
                {
                    flagMap = 240;
                    break;
                }
            case SceneObjectData.SceneType.CountryWangCheng:
                {
                    flagMap = 110 + CCountrySys.Instance.m_countryInfo.m_country;
                    break;
                }
            case SceneObjectData.SceneType.CountryEnemyWangCheng:
                {
                    flagMap = 110 + destCountry;
                    break;
                }
            case SceneObjectData.SceneType.CountryBorder:
                {
                    flagMap = 114;
                    break;
                }
            case SceneObjectData.SceneType.CountryMonsterMap:
                {
                    flagMap = 250 + CCountrySys.Instance.m_countryInfo.m_country;
                    break;
                }
            case SceneObjectData.SceneType.CountryEnumyMonsterMap:
                {
                    flagMap = 250 + destCountry;
                    break;
                }
            case SceneObjectData.SceneType.CountryNanTianMen:
                {
                    flagMap = 306;
                    break;
                }
            default:
                {
                    flagMap = -1;
                    break;
                }
        }
        flagPos = pos;

        HandleMapWindow handleMapWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.country_map_ui_window) as HandleMapWindow;
        if (handleMapWindow != null)
        {
            handleMapWindow.ShowMiniMapDestinationUI();
        }
    }

    void SetMapTitleName(Transform trans)
    {
        SetLabel(trans, GetMapName());
    }

    /// <summary>
    /// In world-map mode the map is named by mapIndex, with an empty name for unknown indices. In
    /// the current scene, main city and guild territory have fixed texts, and everything else uses
    /// the PVP system's country name.
    /// </summary>
    string GetMapName()
    {
        if (IsFromWorldMapWindow())
        {
            switch (mapIndex)
            {
                case 111:
                    return TextData.GetText(590097);
                case 112:
                    return TextData.GetText(590098);
                case 113:
                    return TextData.GetText(590099);
                case 114:
                    return TextData.GetText(590103);
                case 115:
                    return TextData.GetText(590104);
                case 306:
                    return TextData.GetText(590106);
                default:
                    return string.Empty;
            }
        }
        else
        {
            if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState)
            {
                return TextData.GetText(590104);
            }
            else if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
            {
                return TextData.GetText(590105);
            }

            return CCountryBorderPVPSys.Instance.CountryName;

        }
    }

    /// <summary>
    /// Position for the coordinate label. Main city and guild territory use the scene manager.
    /// Elsewhere it is the mount's local position while mounted, else the player's own local
    /// position, and zero when there is no player transform.
    /// </summary>
    Vector3 GetSelfPos()
    {
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState 
            || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
        {
            return SceneManager.Instance.GetSelfPos();
        }
        else
        {
            if (CPlayer.GetSelfTransform() != null)
            {
                if (CPlayer.GetSelf().m_player.MountSo != null)
                {
                    return  CPlayer.GetSelf().m_player.MountSo.transform.localPosition;
                }
                else
                {
                    return CPlayer.GetSelfTransform().localPosition;
                }
            }

            return Vector3.zero;
        }
    }

    Vector3 GetNanTianMenZOffset()
    {
        if (SceneManager.Instance != null && SceneManager.Instance.m_curSceneType == SceneType.CountryNanTianMen)
        {
            Vector3 offset = Vector3.zero;
            offset.z = 42f;
            return offset;
        }
        return Vector3.zero;
    }

    public bool IsFromWorldMapWindow()
    {
        return isFromWorldMapWindow;
    }

    public bool IsInWorldMapWindow()
    {
        return isInWorldMapWindow;
    }

    /// <summary>
    /// Left-button presses are tested only while taps are enabled and this window, nav_tip_window
    /// or country_map_render_texture_ui_window is on top.
    /// </summary>
    void UpdateDetectPlayerTouch()
    {
        if (!canDetectPlayerTouch) return;

        if (Input.GetMouseButtonDown(0))
        {
            if (!IsMapWindowOnTop()) return;
            Vector3 touchPos = Input.mousePosition;
            DetectPlayerTouch(touchPos);
        }
    }

    void UpdateDetectPlayerTouchOnPhone(Touch touch)
    {
        if (touch.phase == TouchPhase.Ended)
        {
            DetectPlayerTouch(touch.position);
        }
    }

    bool IsMapWindowOnTop()
    {
        WindowRoot topWindow = TortaDorWindowMgr.Instance.GetCurWindowRoot();
        if (topWindow.m_currentWindowEnum == TortaDorWindowEnum.country_map_ui_window
            || topWindow.m_currentWindowEnum == TortaDorWindowEnum.nav_tip_window
            || topWindow.m_currentWindowEnum == TortaDorWindowEnum.country_map_render_texture_ui_window)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Handles a tap on the map by raycasting up to 10 units through the UI camera, in priority
    /// order. Any hit on btn_switch cancels, and a hit on the map background is required. A
    /// send-point icon then wins, then the wrong-area tag shows a fading marker. Otherwise the tap
    /// is converted to world coordinates and walked to.
    /// </summary>
    void DetectPlayerTouch(Vector3 touchPosition)
    {
        UnityEngine.Camera cam = GetCameraStruct().m_camera;
        Ray ray = cam.ScreenPointToRay(touchPosition);
        bool hitBgBox = false;
        RaycastHit[] hitAll = Physics.RaycastAll(ray, 10f);

        //检测点击到切换地图的按钮(避免碰撞盒相对于界面有延长，适用于世界地图的展示)
        for (int i = 0; i < hitAll.Length; i++)
        {
            if (hitAll[i].collider.name.Equals("btn_switch"))
            {
                return;
            }
        }

        //检测点击到地图碰撞盒
        for (int i = 0; i < hitAll.Length; i++)
        {
            print("HitAll:" + i + hitAll[i].collider.name);
            if (hitAll[i].collider.gameObject.tag == mapBgTag)
            {
                hitBgBox = true;
                break;
            }
            else
            {
                hitBgBox = false;
            }
        }

        if (hitBgBox)
        {
            //是否点到npc
            for (int i = 0; i < hitAll.Length; i++)
            {
                if (hitAll[i].collider.gameObject.tag == mapSendPointTag)
                {
                    OnSendPointIconClick(hitAll[i].collider.transform);
                    return;
                }
            }

            //是否点到错误点
            for (int i = 0; i < hitAll.Length; i++)
            {
                if (hitAll[i].collider.gameObject.tag == mapWrongTag)
                {
                    SetUILocalPosition(wrongItem, touchPosition, cam, true);
                    return;
                }
            }

            if (SceneManager.Instance.player != null)
            {
                // An active auto-navigation is stopped before the new target is set.
                if (SceneManager.Instance.IsSelfNavMove())
                {
                    EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1);
                }

                Vector3 destPos = TouchPositionToWorldPosition(touchPosition, cam);
                if (SceneManager.Instance.player != null)
                {
                    MoveToDestSceneNpc(destPos, mapIndex, IsFromWorldMapWindow());
                }
            }
        }
    }

    /// <summary>
    /// Places a UI element at a screen point through the UI camera, passing z 0 to
    /// ScreenToWorldPoint. With isFadeOut the sprite restarts from full alpha and its TweenAlpha
    /// plays from the beginning, so repeated taps restart the fade.
    /// </summary>
    void SetUILocalPosition(Transform ui, Vector3 touchPosition, Camera uiCam, bool isFadeOut = false, float fadeOutTime = 1f)
    {
        if (ui != null && uiCam != null)
        {
            Vector3 pos = uiCam.ScreenToWorldPoint(new Vector3(touchPosition.x, touchPosition.y));
            ui.position = pos;
            SetActive(ui.gameObject, true);
        }

        if (isFadeOut)
        {
            ui.GetComponent<UISprite>().alpha = 1f;
            TweenAlpha tweenAlpha = TortaDorTools.GetOrAddComponent<TweenAlpha>(ui.gameObject);
            tweenAlpha.ResetToBeginning();
            tweenAlpha.PlayForward();
        }
    }

    void Hide(Transform trans)
    {
        if (trans != null)
        {
            SetActive(trans, false);
        }
    }

    /// <summary>
    /// Inverse of the world-to-map mapping, using the screen projections of the corner markers.
    /// Example on unrotated WangCheng: corners at screen x 100 and 612 with scaleX 230/256 give an
    /// effective width of 460. A tap at x 330 is 230 in, so the ratio is 0.5 and world x is -20 +
    /// 205 × 0.5 = 82.5. The player's current y is kept.
    /// </summary>
    Vector3 TouchPositionToWorldPosition(Vector3 touchPos, Camera uiCam)
    {
        Vector3 leftBottomToScreenPos = uiCam.WorldToScreenPoint(mapLeftBottom.position);
        Vector3 rightTopToScreenPos = uiCam.WorldToScreenPoint(mapRightTop.position);

        float screenWidth = rightTopToScreenPos.x - leftBottomToScreenPos.x;
        float screenHeight = rightTopToScreenPos.y - leftBottomToScreenPos.y;

        float xRatioFromLeft = 0f;
        float yRatioFromBottom = 0f;

        float tempX, tempY;
        tempX = touchPos.x - leftBottomToScreenPos.x;
        tempY = touchPos.y - leftBottomToScreenPos.y;

        // Rotated maps swap axes: vertical distance gives world x, and horizontal distance,
        // counted from the right, gives world z.
        if (isBPLDorYMZJ)
        {
            xRatioFromLeft = tempY / screenHeight;
            yRatioFromBottom = 1 - tempX / (screenWidth * scaleX);
        }
        else
        {
            xRatioFromLeft = tempX / (screenWidth * scaleX);
            yRatioFromBottom = tempY / screenHeight;
        }

        Vector3 result = SceneManager.Instance.player.transform.position;
        result.x = v3Cur_LeftBottom.x + (v3Cur_RightTop.x - v3Cur_LeftBottom.x) * xRatioFromLeft;
        result.z = v3Cur_LeftBottom.z + (v3Cur_RightTop.z - v3Cur_LeftBottom.z) * yRatioFromBottom;

        return result;
    }

    /// <summary>
    /// Reads the data stored by AddDataForPlayerTouch; an icon whose data was cleared does nothing.
    /// </summary>
    private void OnSendPointIconClick(Transform node)
    {
        ResMiniMap result = node.GetComponent<SendPointData>().GetData();
        if (result != null)
        {
            MoveToDestSceneBySendPoint(result);
        }
    }

    /// <summary>
    /// Component holding the ResMiniMap of a pooled send-point icon; AddDataForPlayerTouch sets it
    /// and ClearSendPointDataAndTag clears it.
    /// </summary>
    private class SendPointData : MonoBehaviour
    {
        private ResMiniMap Data { get; set; }

        public void SaveData(ResMiniMap data)
        {
            Data = data;
        }

        public ResMiniMap GetData()
        {
            return Data;
        }

        public void ClearData()
        {
            Data = null;
        }
    }

    /// <summary>
    /// Maps the current scene type to a MapEnum value, using 110 + country for the own WangCheng
    /// and 250 + country for the own monster map. It returns None when no scene manager exists or
    /// the type has no case.
    /// </summary>
    public static MapEnum GetCurMapEnum()
    {
        if (SceneManager.Instance == null)
        {
            return MapEnum.None;
        }

        MapEnum curMapEnum = MapEnum.None;

        switch (SceneManager.Instance.GetSceneObjectDataType())
        {
            case SceneObjectData.SceneType.MainCity:
                {
                    curMapEnum = MapEnum.HuaGuoShan;
                    break;
                }
            case SceneObjectData.SceneType.GuildTerritory:
                {
                    curMapEnum = MapEnum.Guild;
                    break;
                }
            case SceneObjectData.SceneType.CountryWangCheng:
                {
                    curMapEnum = (MapEnum)(110 + CAccMgr.Instance.CountryType);
                    break;
                }
            case SceneObjectData.SceneType.CountryEnemyWangCheng:
                {
                    curMapEnum = (MapEnum)(110 + CCountryBorderPVPSys.Instance.CountryMapID);
                    break;
                }
            case SceneObjectData.SceneType.CountryBorder:
                {
                    curMapEnum = MapEnum.BianJing;
                    break;
                }
            case SceneObjectData.SceneType.CountryMonsterMap:
                {
                    curMapEnum = (MapEnum)(250 + CAccMgr.Instance.CountryType);
                    break;
                }
            case SceneObjectData.SceneType.CountryEnumyMonsterMap:
                {
                    curMapEnum = (MapEnum)(240 + CCountryBorderPVPSys.Instance.CountryMapID);
                    break;
                }
            case SceneObjectData.SceneType.CountryNanTianMen:
                {
                    curMapEnum = MapEnum.NanTianMen;
                    break;
                }
            default:
                break;
        }

        return curMapEnum;
    }
}
