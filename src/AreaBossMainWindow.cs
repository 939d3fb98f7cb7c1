/*
 * Lists the area bosses known to AreaBossSys in a vertical scroll view and shows the selected
 * boss's details, up to four rewards and its 3D model. Opening builds the scroll view and selects
 * row 0. A click on a row named "nameItem_<index>" goes through HandleClickItemShow, which moves
 * the highlight, stores m_curBossInfo and refills the center and right panels. The model loads
 * asynchronously, and a static sequence counter makes sure only the newest request instantiates.
 * Closing returns the borrowed render layer and resets both selection indexes, so the next open
 * reloads the model.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using tortador;
using zenrelin;
/// <summary>
/// 功能:世界BOSS界面
/// </summary>
public class AreaBossMainWindow : WindowRoot 
{
    /// <summary>
    /// Shared by every instance. DsyncLoadCardModel increments it and captures the new value, and a
    /// load callback only proceeds if the value is still the same when it runs.
    /// </summary>
    static int m_currentSeq = -1;
    /// <summary>
    /// Filled from the children of "rewards" in CreateWindow. InitRightRoot indexes cells 0 to 3,
    /// so at least four children are expected.
    /// </summary>
    private List<Transform> m_rewardItemTransList = new List<Transform>();
    private Transform m_cardModelParentTrans;

    private Transform m_leftRootTrans;
    private Transform m_centerRootTrans;
    private Transform m_rightRootTrans;

    private Transform m_labelDetailTrans;
    private Transform m_labelTimeTrans;
    private Transform m_labelPlaceTrans;

    private Transform m_labelCardNameTrans;
    private Transform m_labelCardGroupTrans;

    private Transform m_scrollViewRootTrans;
    private Transform m_uiPlayerPrefabTrans;
    private Transform m_scrollItem;
    /// <summary>
    /// Handed to the CScrollConstruct built for the name row template in CreateWindow.
    /// </summary>
    private Vector2 m_infoScrollViewScale = new Vector2(0.0f, 66.0f);
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    private UIDraggableCamera m_draggableCamera = null;
    private TortaDorScollView m_scrollView = null;

    /// <summary>
    /// Prefix of each row's GameObject name. ItemShow appends the row index, and GetIndexFromName
    /// splits on '_' to read it back, so the prefix must contain no other underscore.
    /// </summary>
    private string m_itemName = "nameItem_";
    /// <summary>
    /// Row whose highlight is on, or -1 for none. m_lastShowItemIndex holds the row whose model was
    /// last loaded, and InitCardModel reloads only when the two differ.
    /// </summary>
    private int m_curShowItemIndex = -1;
    private int m_lastShowItemIndex = -1;
    private AreaBossSys.AreaBossInfo m_curBossInfo = null;

    /// <summary>
    /// Render layer borrowed from the window manager for the boss model, or -1 when none is held.
    /// It is returned on close.
    /// </summary>
    private int m_careLayer = -1;

    /// <summary>
    /// Background layer taken once by SetBgCamera. It is not returned in this class.
    /// </summary>
    private int m_cardBgLayer = -1;

    private GameObject lianHuaTaiGO;
    private CDragRotate m_dragRotate;

    /// <summary>
    /// The camera is set up before the base initialisation for both opening and closing.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {   
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            // Coroutines are stopped here only when at least one of the two real-time
            // memory-clearing flags is off.
            if (!GameRoot.Clear_Memory_RealTime || !Constants.CLEAR_MEMORY_REALTIME)
            {
                this.StopAllCoroutines();
            }

            // Resetting m_lastShowItemIndex forces InitCardModel to load the model again on the
            // next open, even if the same row is selected.
            if (m_careLayer != -1) TortaDorWindowMgr.Instance.RevertUnusedLayer(m_careLayer);
            m_careLayer = -1;
            m_lastShowItemIndex = -1;
            m_curShowItemIndex = -1;
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();

        // Destroy is deferred to the end of the frame, so the child count stays stable while this
        // loop walks it.
        for (int i = 0; i < m_cardModelParentTrans.childCount; i++)
        {
            Transform child = m_cardModelParentTrans.GetChild(i);
            if (child != null)
            {
                GameObject.Destroy(child.gameObject);
            }
        }

        if (m_scrollView != null)
        {
            m_scrollView.ClearAndDestoryFromMemory();    
        }
    }
    
    /// <summary>
    /// Caches the transforms the panels use later, collects the reward cells and builds the row
    /// template for the scroll view.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_leftRootTrans = GetTrans("left");
        m_centerRootTrans = GetTrans("center");
        m_rightRootTrans = GetTrans("right");

        m_labelDetailTrans = GetTrans(m_rightRootTrans, "label_detail_info");
        m_labelTimeTrans = GetTrans(m_rightRootTrans, "label_time_info");
        m_labelPlaceTrans = GetTrans(m_rightRootTrans, "label_place_info");
 
        Transform rewards = GetTrans(m_rightRootTrans, "rewards");
        m_scrollViewRootTrans = GetTrans(m_leftRootTrans, "scroll_view_root");

        for (int i = 0; i < rewards.childCount; i++)
        {
            m_rewardItemTransList.Add(rewards.GetChild(i));
        }

        m_cardModelParentTrans = GetTrans(m_centerRootTrans, "cardModelRoot");
        m_uiPlayerPrefabTrans = GetTrans("uiPlayerPrefab");

        Transform itemRoot = GetTrans("item_root");
        m_scrollItem = GetTrans(itemRoot, "nameItem");
        // The template row is hidden. The scroll view builds visible rows from it through the
        // CScrollConstruct below.
        SetActive(itemRoot, false);

        // Binds the template to ItemShow, which the scroll view calls to fill each row.
        CScrollConstruct csc = new CScrollConstruct(m_scrollItem.gameObject, m_infoScrollViewScale, 1, this.ItemShow);
        m_cscList.Clear();
        m_cscList.Add(csc);

        SetLabel(GetTrans(m_rightRootTrans, "label_time_title"), TextData.GetText(2000648));
        SetLabel(GetTrans(m_rightRootTrans, "label_place_title"), TextData.GetText(2000649));
        SetLabel(GetTrans(m_rightRootTrans, "label_reward_title"), TextData.GetText(2000650));
        SetLabel(GetTrans(m_rightRootTrans, "label_btn_campaign"), TextData.GetText(2000651));
    }
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (CheckBtnCanClick(gb) == false)
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string name = gb.name;
        // Any object whose name contains the row prefix is routed to the single "nameItem_" case.
        // The full original name is parsed there.
        if(name.Contains(m_itemName))
        {
            name = m_itemName;
        }
        switch(name)
        {
            case "btn_close":
            case "bg_blk":
                {
                    InitWindow(false);
                }
                break;
            case "btn_help":
                {
                    // The help window reads these static fields, so they must be set before it is
                    // opened.
                    HandleHelpInfoWindow.m_title = TextData.GetText(62207);
                    HandleHelpInfoWindow.m_content = TextData.GetText(2000652);
                    HandleHelpInfoWindow.m_align = HandleHelpInfoWindow.AlignType.Left;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, true);
                }
                break;
            case "nameItem_":
                {
                    int index = GetIndexFromName(gb.name);
                    if (index >= 0)
                    {
                        HandleClickItemShow(index);
                    }
                }
                break;
            case "btn_campaign":
                {
                    // m_curBossInfo is set when InitWindowDetail selects row 0 on open,
                    // but if no boss exists it stays null.
                    if (m_curBossInfo != null)
                    {
                        EventSys.Instance.AddEventNow(EEventType.CGG_HANDLE_MOVE_TO_RTMONSTER,
                            m_curBossInfo.m_posID, RTObjectMainMgr.RTObjectType.RTAreaBoss);
                    }
                    // The window closes whether or not a boss was selected.
                    InitWindow(false);
                }
                break;
        }
    }

    /// <summary>
    /// For example, "nameItem_5" splits into "nameItem" and "5" and returns 5. A name with no
    /// underscore returns -1, and text after the underscore that is not a number makes int.Parse
    /// throw.
    /// </summary>
    private int GetIndexFromName(string name)
    {
        string[] sa = name.Split('_');
        if (sa.Length > 1)
        {
            return int.Parse(sa[1]);
        }
        return -1;
    }

    /// <summary>
    /// The selection is reset to -1 first; otherwise HandleClickItemShow(0) would be skipped when
    /// row 0 was already current. If there are no bosses, selecting row 0 does nothing.
    /// </summary>
    private void InitWindowDetail()
    {
        m_curShowItemIndex = -1;
        InitLeftRoot();
        HandleClickItemShow(0);
    }

    private void InitLeftRoot()
    {
        InitScrollView();
    }

    private void InitCenterRoot()
    {
        InitCardModel();
    }

    /// <summary>
    /// Does nothing when no boss is selected, so the labels and cells keep their previous contents.
    /// </summary>
    private void InitRightRoot()
    {
        if (m_curBossInfo != null)
        {
            SetLabel(m_labelDetailTrans, m_curBossInfo.m_detailStr);
            SetLabel(m_labelTimeTrans, m_curBossInfo.m_refreshTimeStr);
            SetLabel(m_labelPlaceTrans, m_curBossInfo.m_bornPosStr);

            // Shows at most four rewards. For example, six rewards show four, while two rewards
            // fill cells 0 and 1 and hide cells 2 and 3 in the next loop.
            int count = m_curBossInfo.m_rewards.Count <= 4 ? m_curBossInfo.m_rewards.Count : 4;

            for (int i = 0; i < count; i++)
            {
                // Each reward entry is an item id looked up in ResItemsList.
                ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(m_curBossInfo.m_rewards[i]) as ResItem;
                Transform cell = m_rewardItemTransList[i];
                SetActive(cell, true);
                LoadIcon(cell, item.icon);
                SetItemQulity(GetTrans(cell, "level"), item);
                InitToolShowItem(GetTrans(cell, "level"), item);
            }

            for (int i = count; i < 4; i++)
            {
                Transform cell = m_rewardItemTransList[i];
                SetActive(cell, false);
            }
        }
    }

    /// <summary>
    /// The scroll view object is created once and reused. Each open requests a single group whose
    /// count is the current number of boss keys.
    /// </summary>
    private void InitScrollView()
    {
        if (m_scrollView == null)
		{
			m_scrollView = new TortaDorScollView(m_scrollViewRootTrans, m_cscList, ScrollViewDirection.SVD_Vertical);
			m_scrollView.m_hasShowd = false;
		}	
        m_scrollView.m_noClickWhileDrag = false;
        List<CScrollGet> cell = new List<CScrollGet>();
        cell.Clear();
		cell.Add(new CScrollGet(0, AreaBossSys.Instance.AreaBossInfoKey.Count));
		m_scrollView.GetScrollView(cell, true);
    }

    /// <summary>
    /// Fill callback for a row. It renames the row so clicks can be mapped back to its index. A row
    /// index past the end of the boss list is only renamed.
    /// </summary>
    private void ItemShow(Transform trans, int keyIndex = 0, int index = 0)
    {
        trans.name = TortaDorString.LinkString(m_itemName, index.ToString());
        if (index < AreaBossSys.Instance.AreaBossInfoKey.Count)
        {
            ResRTMonsterID key = AreaBossSys.Instance.AreaBossInfoKey[index];
            if (AreaBossSys.Instance.AreaBossInfoDic.ContainsKey(key))
            {
                string name = GetQualityColorByQuality(AreaBossSys.Instance.AreaBossInfoDic[key].m_nameQuality)
                    + AreaBossSys.Instance.AreaBossInfoDic[key].m_resRTmonster.monsterName;
                SetLabel(GetTrans(trans, "cardName"), name);
                LoadIcon(GetTrans(trans, "icon"), AreaBossSys.Instance.AreaBossInfoDic[key].m_headIcon);
            }

            // The highlight is turned off on every fill. Only HandleClickItemShow turns it on.
            SetActive(GetTrans(trans, "highlight"), false);
        }
    }

    /// <summary>
    /// Ignores reselecting the current row and any index past the end of the list. Callers only
    /// pass 0 or an index of at least 0 parsed from a row name.
    /// </summary>
    private void HandleClickItemShow(int index)
    {
        if (m_curShowItemIndex != index && index < AreaBossSys.Instance.AreaBossInfoKey.Count)
        {
            ResRTMonsterID key = AreaBossSys.Instance.AreaBossInfoKey[index];
            if (AreaBossSys.Instance.AreaBossInfoDic.ContainsKey(key))
            {
                if(m_curShowItemIndex != -1)
                {
                    // The previous row is found by its generated name under the scroll view root.
                    SetActive(GetTrans(GetTrans(m_scrollViewRootTrans, m_itemName + m_curShowItemIndex), "highlight"), false);
                }
                m_curBossInfo = AreaBossSys.Instance.AreaBossInfoDic[key];
                
                m_curShowItemIndex = index;
                SetActive(GetTrans(GetTrans(m_scrollViewRootTrans, m_itemName + m_curShowItemIndex), "highlight"), true);
                // m_curShowItemIndex must be updated before InitCenterRoot, because InitCardModel
                // compares it with m_lastShowItemIndex to decide whether to reload.
                InitCenterRoot();
                InitRightRoot();
            }
        }
    }

    private void InitMonsterName()
    {
        string name = GetCardColorByQuality(m_curBossInfo.m_resMonster.quality)
                    + m_curBossInfo.m_resRTmonster.monsterName;

        SetLabel(m_labelCardNameTrans, name);
    }

    private void InitCardModel()
    {
        if (m_careLayer == -1)
        {
            // A layer is reserved only once per opening and reused for later row changes.
            m_careLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans, null);
        }

        SetLayer(m_uiPlayerPrefabTrans.gameObject, m_careLayer);

        // The model is reloaded only when the selected row changed since the last load.
        if (m_lastShowItemIndex != m_curShowItemIndex)
        {
            for (int i = 0; i < m_cardModelParentTrans.childCount; i++)
            {
                DestroyImmediate(m_cardModelParentTrans.GetChild(i).gameObject);
            }
            
            m_lastShowItemIndex = m_curShowItemIndex;
            // Hides the three effect objects whose names end in 0, 1 and 2.
            for (int i = 0; i < 3; i++)
            {
                SetActive(GetTrans("fx_pingjie_fujiang" + i), false);
            }
            DsyncLoadCardModel();
        }

        // The card camera sits one depth above the window camera and renders only the model's
        // layer. For example, layer 20 gives a culling mask of 1 << 20 = 1048576.
        Camera cardCamera = GetTrans("cardCamera").camera;
        TortaDorTools.SetCameraDepth(cardCamera, m_cameraStruct.m_depth + 1);
        cardCamera.cullingMask = 1 << m_careLayer;

        // The layer is applied again after 0.01 seconds. The timer index is registered through
        // AddTimerIndex.
        int timerIndex = TimerSys.Instance.AddTimerEventByLeftTime(delegate()
        {
            SetLayer(m_uiPlayerPrefabTrans.gameObject, m_careLayer);
        }, 0.01f);

        AddTimerIndex(timerIndex);
    }

    /// <summary>
    /// Creates or reuses a child camera named "bgCamera_ab" under the background root. It clears
    /// only depth, sits two below the window camera's depth, and both renders and receives UI
    /// events only on m_cardBgLayer.
    /// </summary>
    private void SetBgCamera()
    {
        Transform bgTrans = GetTrans("background_ui_root");
        if (bgTrans != null)
        {
            TortaDorTools.GetOrAddComponent<UIPanel>(bgTrans.gameObject);
            if (m_cardBgLayer == -1)
            {
                m_cardBgLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans, null);
            }
            Transform camTrans = GetTrans(bgTrans, "bgCamera_ab");
            if (camTrans == null)
            {
                camTrans = ((GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UICamera, "UICamera",
                    RessStorgeType.RST_Never, true, this)).transform;
                camTrans.parent = bgTrans;
                camTrans.name = "bgCamera_ab";
                camTrans.localPosition = Vector3.zero;
                camTrans.localScale = Vector3.one;
            }
            SetActive(camTrans, true); 
            Camera cardCamera = TortaDorTools.GetOrAddComponent<Camera>(camTrans.gameObject);
            cardCamera.clearFlags = CameraClearFlags.Depth;
            UICamera bgui = TortaDorTools.GetOrAddComponent<UICamera>(camTrans.gameObject);
            SetLayer(bgTrans.gameObject, m_cardBgLayer);
            TortaDorTools.SetCameraDepth(cardCamera, m_cameraStruct.m_depth - 2);
            cardCamera.cullingMask = 1 << m_cardBgLayer;
            bgui.eventReceiverMask = 1 << m_cardBgLayer;
            bgui.enabled = true;
        }
    }

    /// <summary>
    /// For example, two quick row clicks give sequence numbers 5 and 6. When load 5 finishes,
    /// m_currentSeq is already 6, so only load 6 builds a model.
    /// </summary>
    private void DsyncLoadCardModel()
    {
        m_currentSeq++;
        int seq = m_currentSeq;
        if (m_curBossInfo != null && m_curBossInfo.m_resRTmonster != null)
        {
            CABLoadSys.Instance.StartLoadAync(m_curBossInfo.m_resRTmonster.model, RessType.RT_MonsterPrefab, delegate() {
                if (seq == m_currentSeq)
                {
                    DelayInitCardModel();
                }
            });
        } 
    }

    /// <summary>
    /// Removes the earlier boss models, places the card root using the boss's UI position, rotation
    /// and scale, then parents a new instance under it.
    /// </summary>
    private void DelayInitCardModel()
    {
        for (int i = 0; i < m_cardModelParentTrans.childCount; i++)
        {
            Transform child = m_cardModelParentTrans.GetChild(i);
            if (child != null && !child.name.Contains(liangHuaTaiStr))
            {
                ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_MonsterPrefab, child.gameObject);
            }
        }

        m_cardModelParentTrans.localPosition = m_curBossInfo.m_bossUIPos;
        m_cardModelParentTrans.localEulerAngles = m_curBossInfo.m_bossUIEuler;
        m_cardModelParentTrans.localScale = m_curBossInfo.m_scale * Vector3.one;

        GameObject obj = (GameObject)(ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, m_curBossInfo.m_resRTmonster.model,
            RessStorgeType.RST_Never, false, this));
        TortaDorTools.InitMonsterAnimator(obj, obj.name, PlayerAnimatorType.UI, this);

        Transform modelTrans = obj.transform; 
        SetActive(modelTrans, true);

        // The prefab root is scaled from screen height. For example, a height of 720 gives 360 ×
        // 0.875 = 315 on each axis.
        m_uiPlayerPrefabTrans.localScale = (TortaDorWindowMgr.Instance.GetScreenHeight() / 2) * Vector3.one * 0.875f;
        modelTrans.parent = m_cardModelParentTrans;
        modelTrans.localPosition = Vector3.zero;
        modelTrans.localScale = Vector3.one;
        modelTrans.localEulerAngles = Vector3.zero;

        Transform shadowTrans = GetTrans(modelTrans, "shadow");
        if (shadowTrans != null)
        {
            // The shadow is dropped to the model's local zero height.
            shadowTrans.localPosition = new Vector3(shadowTrans.localPosition.x, 0.0f, shadowTrans.localPosition.z);
        }

        // The model gets the prefab root's layer, which InitCardModel set to m_careLayer, so the
        // card camera draws it.
        SetLayer(obj, m_uiPlayerPrefabTrans.gameObject.layer);
    }
}
