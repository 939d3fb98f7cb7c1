/*
 * Runs the gold-tree shake screen. On open it asks the server for the remaining shake count once
 * (CGoldTreeSys keeps the requested flag) and then fills the labels and buttons through
 * setCommonPara. A single shake comes from btn_one. A multi-shake goes through handleBtnMore,
 * which opens a confirm window; that window posts UI_Msg_GoldTreeReq back into
 * sendShakeTreeBuyReq. A successful reply saves the server's per-shake multipliers, lowers the
 * count, locks input and starts showShakeEffect, while Update counts the top gold label up.
 * StopEffectAction later clears the result items and unlocks input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using tortador;
using UnityEngine;

public class GoldTreeMainWindow : TopBarRoot
{

    /// <summary>
    /// Cached remaining shake count, refreshed by setCommonPara from getShakeTime;
    /// sendShakeTreeBuyReq compares the requested count against it.
    /// </summary>
    private int m_remainTime = 0;
    public override void InitWindow(bool open = true, int state = 0)
    { 	
		InitCamera(open, true, true, false);
        base.InitWindow(open, state);
        
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
			// Closing mid-shake would otherwise leave bag refreshes held back, because only the
			// end of showShakeEffect or a failed request clears this flag.
			PackSys.CreateInstance().m_isNeedDelayRefresh = false;
        }
    }
    
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();

    }
    
    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Re-requests only while the window object is found and active; with the requested flag
        // already set, sendShakeTreeInitReq just redraws from cached data.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshGoldTreeWindow, delegate(EEventType eventId, object p1, object p2)
        {
            if (GameObject.Find("yaoqianshu_ui_window") != null && GameObject.Find("yaoqianshu_ui_window").activeSelf)
            {
                sendShakeTreeInitReq();
            }
        });
		if (!LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
		{
			// Skipped in the IsOverSeaSmallIOSPrePublish mode, where the tree animation is also
			// never played or reset elsewhere in this class.
			GetTrans(GetTrans("fx_yaoqianshu"), "Object09").gameObject.GetOrAddComponent<RenderQueueController>().m_rendererQueue = (int)(XYRendererQueues.RQ_Default);
		}
    }

	/// <summary>
	/// False from a successful shake reply until StopEffectAction; while false, back/bg and btn_one
	/// do nothing and handleBtnMore won't open the confirm window.
	/// </summary>
	private bool m_shakeEnabled = true;
	/// <summary>
	/// Five reward tiers indexed by colorIndex 0–4; the string is prefixed to the result label as
	/// inline colour markup, and tiers 1 and 2 hold the same values.
	/// </summary>
	private string[] colorStr = {"[f7f3e8]","[ffe2c1]","[ffe2c1]","[ffe536]","[ffa0bd]"};
	private string[] toColorStr = {"[ede4c8]","[fdbe71]","[fdbe71]","[ffc519]","[ff4a68]"};
	/// <summary>
	/// Per-channel bytes for each tier's TweenColor start and end, divided by 255 in
	/// showShakeEffect to get 0–1 components.
	/// </summary>
	private int[] fromColor_r = {0xf7,0xff,0xff,0xff,0xff};
	private int[] fromColor_g = {0xf4,0xe4,0xe4,0xe7,0xa0};
	private int[] fromColor_b = {0xea,0xc1,0xc1,0x36,0xbd};
	private int[] toColor_r = {0xed,0xfd,0xfd,0xff,0xff};
	private int[] toColor_g = {0xe4,0xbe,0xbe,0xc5,0x4a};
	private int[] toColor_b = {0xc8,0x71,0x71,0x19,0x68};
    protected override void HandleWidgetClick(GameObject gb)
    {
		if (!CheckBtnCanClick(gb))
		{
			return;
		}
        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "btn_back":
            case "btn_bg":
			{
				if(m_shakeEnabled){
					StopEffectAction();
					// StopEffectAction runs before closing so spawned result items are destroyed
					// and the animator returns to idle.
					InitWindow(false);
					if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.second_skill_ui_window, ""))
					{
						GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshSecondSkillWindow, null, null);
					}
				}
                break;
			}
            case "btn_one":
			{
				if(m_shakeEnabled){
					sendShakeTreeBuyReq(1);
				}
                break;
			}
            case "btn_more":
			{
                // Not gated by m_shakeEnabled here; handleBtnMore checks it itself, and only after
                // the diamond check.
                handleBtnMore();
                break;
			}
        }
    }

    private void InitWindowDetail()
    {
        InitTopBar();
		sendShakeTreeInitReq();
        // p1 is the shake count posted by GoldTreeSelectWindow's OK button and is cast straight to
        // int.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_GoldTreeReq, delegate(EEventType eventId, object p1, object p2)
        {
            sendShakeTreeBuyReq((int) p1);
        });
        // Cached for Update, which writes the counting-up gold total into this label every frame.
        moneyNumTrans = GetTrans(GetTrans("label_top"), "label_num");
    }

    private void setCommonPara()
    {
        m_remainTime = GameRoot.GetGameSystem<CGoldTreeSys>().getShakeTime();
		
		zenrelin.BuytimesID buyTimeIDSingle = new zenrelin.BuytimesID();
		buyTimeIDSingle.sys = (int)EnumSys.ES_Goldtree;
		// Number of the next purchase: with 10 total and 7 remaining, this is purchase 4, whose
		// cost and output are looked up below.
		buyTimeIDSingle.num = GameRoot.GetGameSystem<CGoldTreeSys>().getTotalTime() - m_remainTime + 1;

        CGoldTreeSys.CGoldBuyTimeData goldTreeData = GameRoot.GetGameSystem<CGoldTreeSys>().getGoldBuyTimeSingle(buyTimeIDSingle);
        int num = GameRoot.GetGameSystem<CGoldTreeSys>().getTotalTime();

        SetLabel(GetTrans("txt_times"), m_remainTime + "/" + num);
		// A cost of 0 shows text 400640 in place of the number.
		string needDiamond = goldTreeData.m_coinNum == 0 ? TextData.GetText(400640) : goldTreeData.m_coinNum.ToString();
		SetLabel(GetTrans("txt_diamond_num"), needDiamond);
		int goldMultiple = GameRoot.GetGameSystem<CGoldTreeSys>().GetShakeRateByPlayerLevel(CAccMgr.Instance.Level);
		SetLabel(GetTrans("txt_gold_num"), goldTreeData.m_outPutNum * goldMultiple);

        Transform oneBtnTrans = GetTrans("btn_one");
        Transform moreBtnTrans = GetTrans("btn_more");
        
        // Remaining count above 1 and within the total shows both buttons; exactly 1 shows only
        // the single button; 0, negatives or a count above the total hide both.
        if (m_remainTime <= num && m_remainTime > 1)
        {
            SetActive(oneBtnTrans, true);
            SetActive(moreBtnTrans, true);

            var m_Times = GameRoot.GetGameSystem<CGoldTreeSys>().GetYaoqianTimes();
            SetLabel(GetTrans(moreBtnTrans, "txt_title"), TextData.GetText(400142) + m_Times.ToString() + TextData.GetText(400097));
			// For idn the multi-shake title is rebuilt with a literal "x" suffix, replacing the
			// label set just above.
			if(LocalSys.Instance.Language == EnumLocalLanguage.idn)
			{
				SetLabel(GetTrans(moreBtnTrans, "txt_title"), TextData.GetText(400142) + m_Times.ToString() + "x");
			}

        }
        else if (m_remainTime == 1)
        {
            SetActive(oneBtnTrans, true);
            SetActive(moreBtnTrans, false);
        }
        else
        {
            SetActive(oneBtnTrans, false);
            SetActive(moreBtnTrans, false);
        }
    }

	/// <summary>
	/// Ten local offsets for multi-shake result items, picked through the index order from
	/// GetNewIntStr; each item's tween rises 68 units from its spot.
	/// </summary>
	private float[] location_x = {0,287,2,-285,-110,3,-135,180,112,-97};
	private float[] location_y = {-34 ,35 ,80 ,70 ,11 ,160,140,135,77,85};
    /// <summary>
    /// Reads the multipliers saved by saveShakeCrit. Fewer than 3 uses the single path (one item
    /// every 1/Count s), 3 or more the multi path (random spots, 2/Count s). In
    /// IsOverSeaSmallIOSPrePublish mode neither loop runs, but the closing pulse, cleanup and bag
    /// refresh still do.
    /// </summary>
    private IEnumerator showShakeEffect()
    {
        var shakeList = GameRoot.GetGameSystem<CGoldTreeSys>().getShakeCrit();
        if (shakeList == null)
        {
            yield break;
        }
		
		int goldNum = 0;
		int colorIndex = 0;
		Transform transTop = GetTrans("label_top");
		TweenPosition positionTop = transTop.GetComponent<TweenPosition>();
		int outputRate = GameRoot.GetGameSystem<CGoldTreeSys>().GetShakeRateByPlayerLevel(CAccMgr.Instance.Level);
		if(shakeList.Count < 3 && !LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
		{//单摇
			getCoinTotal = GameRoot.GetGameSystem<CGoldTreeSys>().getTotalShakeMoney(shakeList, CAccMgr.Instance.Level);
			// Adds Count back because SubShakeTime already ran in the reply handler. With 10
			// total, 8 left after a 2-shake, this gives 10, so items use purchases 1 and 2.
			int remaintime = GameRoot.GetGameSystem<CGoldTreeSys>().getShakeTime() + shakeList.Count;
			for (int i = 1; i <= shakeList.Count; i++)
			{
				GetTrans("fx_yaoqianshu").GetComponent<Animator>().speed = 1;
				GetTrans("fx_yaoqianshu").GetComponent<Animator>().Play("fx_yaoqianshu");
				PlayUISound(EnumUISounds.ES_Buy);
				GameObject itemResult = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "GoldTreeShakeResultItem", RessStorgeType.RST_Never, false,this);
				Transform trans = itemResult.transform;
				trans.name = "GoldTreeShakeResultItem" + i;
				trans.parent = GetTrans("result_root");
				trans.localPosition = Vector3.zero;

				zenrelin.BuytimesID buyTimeIDSingle = new zenrelin.BuytimesID();
				buyTimeIDSingle.sys = (int)EnumSys.ES_Goldtree;
				buyTimeIDSingle.num = GameRoot.GetGameSystem<CGoldTreeSys>().getTotalTime() - remaintime + i;
				CGoldTreeSys.CGoldBuyTimeData goldTreeData = GameRoot.GetGameSystem<CGoldTreeSys>().getGoldBuyTimeSingle(buyTimeIDSingle);

				// Gold for one shake = multiplier × that purchase's output × level rate; for
				// example, 2 × 100 × 3 = 600.
				goldNum = shakeList[i-1] * goldTreeData.m_outPutNum * outputRate;
				// Tiers: ×1 uses colour 0 at scale 1; ×2–3 use colour multiplier-1 at 1.2; ×4–5
				// use colour 3 at 1.2; above 5 uses colour 4 at 1.3.
				if(shakeList[i-1] == 1)
				{
					SetLabel(trans,colorStr[0]+ TextData.GetText(400143) + goldNum + TextData.GetText(400144));
					trans.localScale = Vector3.one;
					colorIndex = 0;
				}
				else if(shakeList[i-1] <= 3)
				{
					SetLabel( trans,colorStr[shakeList[i-1]-1] + TextData.GetText(400145) + shakeList[i-1] + TextData.GetText(400146) + goldNum + TextData.GetText(400144));
					trans.localScale = new Vector3(1.2f,1.2f,1.2f);
					colorIndex = shakeList[i-1]-1;
				}
				else if(shakeList[i-1] <= 5)
				{
					SetLabel( trans,colorStr[3] + TextData.GetText(400145) + shakeList[i-1] + TextData.GetText(400146) + goldNum + TextData.GetText(400144));
					trans.localScale = new Vector3(1.2f,1.2f,1.2f);
					colorIndex = 3;
				}
				else 
				{
					SetLabel( trans,colorStr[4] + TextData.GetText(400143) + goldNum + TextData.GetText(400144));
					trans.localScale = new Vector3(1.3f,1.3f,1.3f);
					colorIndex = 4;
				}
				TweenColor colorTween = trans.GetComponent<TweenColor>();
				if(colorTween != null)
				{
					colorTween.from = new UnityEngine.Color(fromColor_r[colorIndex]/255.0f, fromColor_g[colorIndex]/255.0f, fromColor_b[colorIndex]/255.0f);
					colorTween.to = new UnityEngine.Color(toColor_r[colorIndex]/255.0f, toColor_g[colorIndex]/255.0f, toColor_b[colorIndex]/255.0f);
				}
                // On the first item only: start the top label sliding in, reset it to 0 and start
                // Update's count-up to getCoinTotal over 1 unit of game time (2 on the multi
                // path).
                if (i == 1)
                {
                    if (positionTop != null)
                    {
                        positionTop.PlayForward();
                    }
                    isNeedRefresh = true;
                    m_showAddPowerStartTime = GameRoot.m_gameTime;
                    m_showAddPowerTime = 1;
                    SetLabel(GetTrans(transTop, "label_num"),0);
                    transTop.GetComponent<TweenScale>().ResetToBeginning();
                }
                PlayTweensInChildren(trans, true);
				// Spreads the items over one second in total, so 2 shakes wait 0.5 s each.
				yield return new WaitForSeconds(1/(float)shakeList.Count);
			}
		} else if(shakeList.Count >= 3 && !LocalSys.Instance.IsOverSeaSmallIOSPrePublish()) {
			GetTrans("fx_yaoqianshu").GetComponent<Animator>().speed = 1;
			PlayUISound(EnumUISounds.ES_Buy);
			int[] indexArray = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
			// Only the first Count entries are read, one per result item, to place it at
			// location_x/location_y.
			int[] indexArrayNew = GameRoot.GetGameSystem<CGoldTreeSys>().GetNewIntStr(indexArray, 10);
			GetTrans("fx_yaoqianshu").GetComponent<Animator>().Play("fx_yaoqianshu_ten");
			int remainTime = GameRoot.GetGameSystem<CGoldTreeSys>().getShakeTime() + shakeList.Count;
			getCoinTotal = GameRoot.GetGameSystem<CGoldTreeSys>().getTotalShakeMoney(shakeList, CAccMgr.Instance.Level);
			for(int i = 1; i <= shakeList.Count ; i++)
			{
				GameObject itemResult = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "GoldTreeShakeResultItem", RessStorgeType.RST_Never, false,this);
				Transform trans = itemResult.transform;
				trans.name = "GoldTreeShakeResultItem" + i;
				trans.parent = GetTrans("result_root");
				trans.localPosition = Vector3.zero;
				zenrelin.BuytimesID buyTimeIDSingle = new zenrelin.BuytimesID();
				buyTimeIDSingle.sys = (int)EnumSys.ES_Goldtree;
				buyTimeIDSingle.num = GameRoot.GetGameSystem<CGoldTreeSys>().getTotalTime() - remainTime + i;
				CGoldTreeSys.CGoldBuyTimeData goldTreeData = GameRoot.GetGameSystem<CGoldTreeSys>().getGoldBuyTimeSingle(buyTimeIDSingle);
				goldNum = shakeList[i-1] * goldTreeData.m_outPutNum * outputRate;


				if (shakeList[i - 1] == 1)
                {
					SetLabel( trans,colorStr[0] + TextData.GetText(400143) + goldNum + TextData.GetText(400144));
					trans.localScale = Vector3.one;
					colorIndex = 0;
				}
				else if (shakeList[i - 1] <= 3)
                {
					SetLabel(trans, colorStr[shakeList[i-1]-1] + TextData.GetText(400145) + shakeList[i-1] + TextData.GetText(400146) + goldNum + TextData.GetText(400144));
					trans.localScale = new Vector3(1.2f,1.2f,1.2f);
					colorIndex = shakeList[i-1]-1;
				}
				else if (shakeList[i - 1] <= 5)
                {
					SetLabel(trans, colorStr[3] + TextData.GetText(400145) + shakeList[i-1] + TextData.GetText(400146) + goldNum + TextData.GetText(400144));
					trans.localScale = new Vector3(1.2f,1.2f,1.2f);
					colorIndex = 3;
				}
				else 
				{
					SetLabel(trans,colorStr[4] + TextData.GetText(400143) + goldNum + TextData.GetText(400144));
					trans.localScale = new Vector3(1.3f,1.3f,1.3f);
					colorIndex = 4;
				}
				TweenColor colorTween = trans.GetComponent<TweenColor>();
				if(colorTween != null)
				{
					colorTween.from = new UnityEngine.Color(fromColor_r[colorIndex]/255.0f, fromColor_g[colorIndex]/255.0f, fromColor_b[colorIndex]/255.0f);
					colorTween.to = new UnityEngine.Color(toColor_r[colorIndex]/255.0f, toColor_g[colorIndex]/255.0f, toColor_b[colorIndex]/255.0f);
				}

				TweenPosition positionTween= trans.GetComponent<TweenPosition>();
				if(positionTween!= null)
				{
					positionTween.from = new Vector3(location_x[indexArrayNew[i-1]],location_y[indexArrayNew[i-1]],0);
					positionTween.to = new Vector3(location_x[indexArrayNew[i-1]],location_y[indexArrayNew[i-1]]+68,0);
				}
                if (i == 1)
                {
                    if (positionTop != null)
                    {
                        positionTop.PlayForward();
                    }
                    isNeedRefresh = true;
                    m_showAddPowerStartTime = GameRoot.m_gameTime;
                    m_showAddPowerTime = 2;
                    SetLabel(GetTrans(transTop, "label_num"), 0);
                    transTop.GetComponent<TweenScale>().ResetToBeginning();
                }
                PlayTweensInChildren(trans, true);
				// Spreads the items over two seconds in total, so 10 shakes wait 0.2 s each.
				yield return new WaitForSeconds(2/(float)shakeList.Count);
			}
		}
		
		// Final pulse of the top label from 1 to 1.3 in x and y; it is played after the null check
		// even when the component is missing.
		TweenScale scareTween = transTop.GetComponent<TweenScale>();
		if(scareTween != null)
		{
			scareTween.from = new Vector3(1.0f,1.0f,1.0f);
			scareTween.to = new Vector3(1.3f,1.3f,1.0f);
		}
		scareTween.PlayForward();
        yield return new WaitForSeconds(0.5f);
		
		if(positionTop != null)
		{
			positionTop.PlayReverse();
		}
		// Cleanup runs 0.22 s after the label starts sliding back; only then are held bag changes
		// released below.
		Invoke("StopEffectAction", 0.22f);
		// The flag is cleared before showDelayBagChangeData, so the held changes are shown now and
		// later ones apply at once.
		PackSys.CreateInstance().m_isNeedDelayRefresh = false;
		PackSys.CreateInstance().showDelayBagChangeData();
    }

	/// <summary>
	/// Destroy is deferred to the end of the frame, so childCount stays fixed while the loop walks
	/// every result item. Re-enabling the topLeft colliders and m_shakeEnabled undoes the lock set
	/// in the shake reply.
	/// </summary>
	public void StopEffectAction()
    {
		Transform transRoot = GetTrans("result_root");
		for (int i = 0; i < transRoot.childCount; i++)
        {
			UnityEngine.Object.Destroy(transRoot.GetChild(i).gameObject);
		}
        if (!LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
        {
            GetTrans("fx_yaoqianshu").GetComponent<Animator>().Play("idle");
        }
		m_shakeEnabled = true;
		BoxCollider[] boxArray = GetTrans("topLeft").GetComponentsInChildren<BoxCollider>();
		foreach(BoxCollider boxCollider in boxArray)
		{
			boxCollider.enabled = true;
		}
    }
    
    protected void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// Duration of the count-up in GameRoot.m_gameTime units, set to 1 or 2 by showShakeEffect.
    /// </summary>
    private float m_showAddPowerTime = 2;
    private float m_showAddPowerStartTime = 0;
    private int m_curShowPower = 0;
    private Camera m_camera;
    private bool isNeedRefresh = false;
    /// <summary>
    /// Target of the count-up; set from getTotalShakeMoney before the first item appears.
    /// </summary>
    private int getCoinTotal = 0;
    private Transform moneyNumTrans;
    private void Update()
    {
        if (isNeedRefresh)
        {
            // Linear progress clamped to 1: with a target of 600 and duration 2, one unit in it
            // shows 300. Hitting the exact target stops the refresh.
            float diTime = (GameRoot.m_gameTime - m_showAddPowerStartTime) / m_showAddPowerTime;
            diTime = diTime > 1 ? 1 : diTime;
            m_curShowPower = (int)(diTime * getCoinTotal);
            SetLabel(moneyNumTrans, m_curShowPower);
            if (m_curShowPower == getCoinTotal)
            {
                isNeedRefresh = false;
            }
        }
    }

	/// <summary>
	/// Sums the diamond costs of the next GetYaoqianTimes purchases (10 total, 7 remaining, 3 times
	/// → purchases 4, 5, 6). Shows the not-enough handler if short, otherwise opens the confirm
	/// window.
	/// </summary>
	private void handleBtnMore()
    {
		zenrelin.BuytimesID buyTimeIDSingle = new zenrelin.BuytimesID();
		buyTimeIDSingle.sys = (int)EnumSys.ES_Goldtree;
		
		int totalTime = GameRoot.GetGameSystem<CGoldTreeSys>().getTotalTime();
        int remainTime = GameRoot.GetGameSystem<CGoldTreeSys>().getShakeTime();
		int yaoqianTimes = GameRoot.GetGameSystem<CGoldTreeSys>().GetYaoqianTimes();
		int totalDiamond = 0;

		for(int i = 0; i < yaoqianTimes; i++)
        {
			buyTimeIDSingle.num = totalTime - remainTime + 1 + i;
			CGoldTreeSys.CGoldBuyTimeData goldTreeData = GameRoot.GetGameSystem<CGoldTreeSys>().getGoldBuyTimeSingle(buyTimeIDSingle);
			totalDiamond += goldTreeData.m_coinNum;
		}
        int diamond = PackSys.CreateInstance().GetDiamond(false);
        if(diamond < totalDiamond)
        {
            WindowRoot.HandleDiamondNotEngough();
        }
        else
        {
			if(m_shakeEnabled)
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yaoqianshu_sec_ui_window, true);
			}
        }
	}
	/// <summary>
	/// Rejects counts above m_remainTime, then prices the request as the next purchase's cost times
	/// the count and compares it with the diamond balance before sending.
	/// </summary>
	private void sendShakeTreeBuyReq(int times)
	{
		if(m_remainTime < times)
		{
			String str = "";
			if(LocalSys.Instance.CheckIsPrePublish())
			{
				str = "\n[00ff00]"+TextData.GetText(1110);
			}
			// The pre-publish extra line is appended to text 61602 before the shared error window
			// opens.
			HandleErrorWindow.m_contentStr = TextData.GetText(61602)+str;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
			return ;
		}
		
		zenrelin.BuytimesID buyTimeIDSingle = new zenrelin.BuytimesID();
		buyTimeIDSingle.sys = (int)EnumSys.ES_Goldtree;
		buyTimeIDSingle.num = GameRoot.GetGameSystem<CGoldTreeSys>().getTotalTime() - m_remainTime + 1;
		
		CGoldTreeSys.CGoldBuyTimeData goldTreeData = GameRoot.GetGameSystem<CGoldTreeSys>().getGoldBuyTimeSingle(buyTimeIDSingle);
		int diaMonCost = goldTreeData.m_coinNum * times;
		if(diaMonCost > PackSys.CreateInstance().GetDiamond(false))
		{
			if(LocalSys.Instance.CheckIsPrePublish())
			{
				WindowRoot.ShowTips(TextData.GetText(400641));
			}
			else
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, (int)Money_Notenough_Ui_Window_State.SS_DIAMONOTENOUGH, "");
			}
			return;
		}
		
		CSPackageBody cspack = new CSPackageBody();
		CSRequestShakeReq shakeReq = new CSRequestShakeReq();
		shakeReq.shake_count = times;
		cspack.RequestShakeReq = shakeReq;
		// Set before sending so bag changes from the reply are held until showShakeEffect ends;
		// the failure callback clears it again.
		PackSys.CreateInstance().m_isNeedDelayRefresh = true;
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_SHAKEMONEY_SHAKE, cspack,(msg)=>{
            // Locks every collider under topLeft along with m_shakeEnabled until StopEffectAction
            // re-enables them.
            foreach (var bc in GetTrans("topLeft").GetComponentsInChildren<BoxCollider>())
            {
                bc.enabled = false;
            }
			
            m_shakeEnabled = false;
			// Order matters: multipliers and the reduced count must be stored before setCommonPara
			// and showShakeEffect read them, and the coroutine adds the count back assuming this
			// subtraction already happened.
			GameRoot.GetGameSystem<CGoldTreeSys>().saveShakeCrit(msg.body.ShakeResultsRsp.shake_m);
			GameRoot.GetGameSystem<CGoldTreeSys>().SubShakeTime(times);
			setCommonPara();
			if(times == 1)
			{
				PlayUISound(EnumUISounds.ES_Buy);
			}
			else
			{
				PlayUISound(EnumUISounds.ES_Sell);
			}

            // Started by name, so it can also be stopped by name.
            StartCoroutine("showShakeEffect");
			NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module39);
			
		},()=>
		{
			PackSys.CreateInstance().m_isNeedDelayRefresh = false;
		});
		
	}
	
	private void sendShakeTreeInitReq()
	{
		// Only the first open (while CGoldTreeSys's flag is false) goes to the server; the VIP
		// level is stored before sending, and the reply sets the flag and saves the rest count.
		if(GameRoot.GetGameSystem<CGoldTreeSys>().getRequestedFlag() == false)
		{
			GameRoot.GetGameSystem<CGoldTreeSys>().m_curVipLevel = GameRoot.GetGameSystem<VipSys>().GetVipLv();
			WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_SHAKEMONEY_UIINFO, null, (msg) =>
			                          {
				GameRoot.GetGameSystem<CGoldTreeSys>().setRequestedFlag(true);
				GameRoot.GetGameSystem<CGoldTreeSys>().SaveShakeTime(msg.body.UIinfoRsp.rest_shake_count);
				setCommonPara();
			}, null, true, false);
		}
		else
		{
			setCommonPara();
		}
	}


}
