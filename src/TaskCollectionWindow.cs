/*
 * Shows a timed collection window in one of several modes: a progress bar that fills over a set
 * time, a highlight that steps across five icon slots and stops on a chosen one, or a short text
 * that closes itself. The static Show methods put a CollectShowData into UITempDataPool and open
 * the window with a CollectionActType as the state, and InitWindow reads it back and dispatches to
 * one Set*Section method. Those methods set the m_onUpdate, m_onResult and m_onFaild delegates:
 * Update calls m_onUpdate every frame, and a server reply or an event handler starts or ends the
 * flow. The outcome goes to the static m_collectSuccessCb or to the data's afterCB. The window
 * then closes through a delayed Invoke or through the timer whose id is kept in m_closeTimer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class TaskCollectionWindow : WindowRoot
{
    /// <summary>
    /// Gets the server reply and a success flag; paths with no reply pass null for msg.
    /// </summary>
    public delegate void CollectEndCB(tortador.SCPackage msg, bool isSuc);
    /// <summary>
    /// Static, so every instance shares it and it stays set after the window closes; this class
    /// calls it but never clears it.
    /// </summary>
    public static CollectEndCB m_collectSuccessCb;

    /// <summary>
    /// Result handlers return IEnumerator because SendCollectReq's reply starts them with
    /// StartCoroutine, so they can wait for the result tween.
    /// </summary>
    private delegate IEnumerator HandleResultCB(tortador.SCPackage msg);
    /// <summary>
    /// Called by Update every frame while not null; a normal close sets it back to null.
    /// </summary>
    private Action m_onUpdate;
    /// <summary>
    /// Run on the failure paths of HandleStopColleciton and HandleScheduleStop when not null; a
    /// normal close clears it.
    /// </summary>
    private Action m_onFaild;
    private HandleResultCB m_onResult;

    private Transform m_informationTrans;
    private Transform m_scheduleTrans;
    private Transform m_chooseTrans;
    private Transform m_resultTrans;
    private Transform m_getItemTrans;

    private TweenPosition m_resultTween;

    private List<Transform> m_icoTransList;
    private UISlider m_scheduleSlider;

    private CollectShowData m_curShowData;
    /// <summary>
    /// Holds a duration in seconds for the progress sections, but the two highlight coroutines
    /// overwrite it with an absolute realtimeSinceStartup deadline.
    /// </summary>
    private float m_collectTime;
    /// <summary>
    /// Seconds between highlight steps; CreateWindow sets it to 0.06.
    /// </summary>
    public float m_paomadengSpeed;
    /// <summary>
    /// Holds the state passed with the last close; if it equals SYS_AUTO_CLOSE_STATE, the next open
    /// closes the window again instead of building it.
    /// </summary>
    private int m_lastCloseState;  
    /// <summary>
    /// Seconds elapsed in the current progress section, advanced by Time.deltaTime.
    /// </summary>
    private float m_curTime;

    /// <summary>
    /// On open, cancels any pending close timer, takes the state as the act type, builds that
    /// section and locks the action buttons. On a normal close, it drops the three delegates,
    /// unlocks the buttons and cancels the timer. An automatic close only records the state and
    /// leaves the delegates and timer as they are.
    /// </summary>
    public override void InitWindow( bool open = true, int state = 0 )
    {
        InitCamera(open, false);
        base.InitWindow( open, state );

        if( open )
        {
            if (m_lastCloseState != SYS_AUTO_CLOSE_STATE)
            {
                if (m_closeTimer >= 0)
                {
                    TimerSys.Instance.RemoveTimerEvt(m_closeTimer);
                    m_closeTimer = -1;
                }

                // The Show methods pass the CollectionActType as the int state, so this cast
                // recovers the mode.
                m_curActType = (CollectionActType)state;
                InitWindowDetial();

                EventSys.Instance.AddEventNow( EEventType.UI_Msg_LockActBtn, open );
            }
            else
            {
                  // Reopening right after an automatic close sends the window straight back to
                  // closed through the manager, with no section built.
                  TortaDorWindowMgr.Instance.SetWindowStatus(m_currentWindowEnum, false);
             }

            // Cleared so that only the first open after an automatic close is turned away.
            m_lastCloseState = 0;
        }
        else
        {
            m_lastCloseState = state;

            if (state != SYS_AUTO_CLOSE_STATE)
            {
                m_onUpdate = null;
                m_onResult = null;
                m_onFaild = null;

                EventSys.Instance.AddEventNow( EEventType.UI_Msg_LockActBtn, open );
                // Ends the broadcast pause that the two highlight sections start with true.
                EventSys.Instance.AddEvent(EEventType.UI_Msg_SystemBroadNewMsgStop, false);

                if ( m_closeTimer >= 0 )
                {
                    TimerSys.Instance.RemoveTimerEvt( m_closeTimer );
                    m_closeTimer = -1;
                }
            }
        }
    }

    /// <summary>
    /// Caches child transforms by name. Slots ico1 to ico5 land at list indexes 0 to 4, and
    /// stopIndex and minIndex refer to those indexes.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetEventHandler();
        m_informationTrans = GetTrans( "paomadeng" );
        m_scheduleTrans = GetTrans( "actionSchedule" );
        m_resultTrans = GetTrans( "collectResult" );
        m_chooseTrans = GetTrans( m_informationTrans, "choose" );
        m_scheduleSlider = GetTrans( m_scheduleTrans, "slider" ).GetComponent<UISlider>();
        m_getItemTrans = GetTrans("getItem");

        m_resultTween = m_resultTrans.GetComponent<TweenPosition>();
        m_icoTransList = new List<Transform>();
        for( int i = 1; i <= 5; ++i )
            m_icoTransList.Add( GetTrans( m_informationTrans, "ico" + i ) );

        m_paomadengSpeed = 0.06f;
    }

    /// <summary>
    /// Cancels a delayed close left from an earlier showing, so a pending SetShowText or result
    /// close cannot shut the newly opened window. An act type with no case here, such as CAT_NON,
    /// builds nothing.
    /// </summary>
    private void InitWindowDetial()
    {
        CancelInvoke("DelayCloseCollectionWindow");       
        // The as cast yields null when the pooled entry is not a CollectShowData.
        m_curShowData = UITempDataPool.GetData( EnumUITempData.ETD_CollectionData ) as CollectShowData;
        switch( m_curActType )
        {
            case CollectionActType.CAT_SCHEDULE:
                {
                    SetScheduleSection();
                }
                break;
            case CollectionActType.CAT_DIALOG:
                {
                    SetPaomadengSection();
                }
                break;
            case CollectionActType.CAT_COLLECT:
                {
                    SetCollectSection();
                }
                break;
            case CollectionActType.CAT_FIRE:
                {
                    SetFireSection();
                }
                break;
            case CollectionActType.CAT_RTMONSTER_COLLECT:
                {
                    SetRTMonsterCollectSection();
                }
                break;
            case CollectionActType.CAT_PAOMADENG:
                {
                    SetCommonPaomadengSection();
                }
                break;
            case CollectionActType.SetShowText:
                {
                    SetShowText();
                }
                break;
        }
    }

    /// <summary>
    /// Registers the prepare-finish handler. HandleScheduleStop calls RemoveHander(this) and then
    /// calls this again, so this handler is registered again right after that removal.
    /// </summary>
    private void SetEventHandler()
    {
        EventSys.Instance.AddHander( EEventType.Coutnry_Player_Prepare_Finish_Task, HandleStopColleciton );
    }

    /// <summary>
    /// Shows the five-slot panel with the info row, fills each slot from the task item table keyed
    /// by collType and quality, adds the VIP hint and starts HandlePaomadengResult.
    /// </summary>
    private void SetPaomadengSection()
    {
        // Pauses the broadcast while the highlight runs; a normal close sends false.
        EventSys.Instance.AddEvent(EEventType.UI_Msg_SystemBroadNewMsgStop, true);

        Transform vipInfoTrans = GetTrans( m_informationTrans, "info" );
        SetActive( m_resultTrans, false );
        SetActive( m_informationTrans, true );
        SetActive( m_scheduleTrans, false );
        SetActive( m_chooseTrans, false );
        SetActive( m_getItemTrans, false );

        SetActive(vipInfoTrans, true);

        SetLabel( GetTrans( m_informationTrans, "title" ), m_curShowData.collectStr );
        zenrelin.TaskItemID itemID = new zenrelin.TaskItemID();
        itemID.type = m_curShowData.collType;
        // Slot i shows the item of quality i + 1, so the slot the highlight stops on maps back to
        // a quality.
        for( int i = 0; i < 5; ++i )
        {
            itemID.quality = i + 1;
            zenrelin.ResTaskItem item = ResourceSys.Instance.GetEntry<zenrelin.ResTaskItemsList>( itemID ) as zenrelin.ResTaskItem;
            Transform quaTrans = GetTrans( m_icoTransList[i], "title" );
            if( item != null )
            {
                LoadIcon( m_icoTransList[i], item.icon );
                LoadIcon(GetTrans(m_icoTransList[i], "frame"), m_qualityFrame + ( i + 1 ));

                // The first slot never gets a bonus label. reward[0] reads as a multiplier: 1.25
                // gives (1.25 - 1) * 100 = 25 and the label "+25%", and the {0:0} format drops
                // decimals.
                if (i > 0&&item.reward.Count>0)
                {
                    SetActive(quaTrans, true);
                    SetLabel(GetTrans(m_icoTransList[i], "title"), string.Format("+{0:0}%", (item.reward[0] - 1) * 100));
                }
            }
            else
            {
                // With no table entry, only the quality label is hidden; the slot icon and frame
                // keep what they last showed.
                SetActive( quaTrans, false );
            }
        }

        SetVipInfoText(vipInfoTrans, m_curShowData.collType);

        StartCoroutine( HandlePaomadengResult() );
    }

    /// <summary>
    /// Same layout as SetPaomadengSection without the VIP row. A null iconList fills the slots from
    /// the table by collType, while a given list supplies the icons directly. It ends through
    /// HandleCommonPaomadengResult.
    /// </summary>
    private void SetCommonPaomadengSection()
    {
        EventSys.Instance.AddEvent(EEventType.UI_Msg_SystemBroadNewMsgStop, true);
        SetActive(m_resultTrans, false);
        SetActive(m_informationTrans, true);
        SetActive(m_scheduleTrans, false);
        SetActive(m_chooseTrans, false);
        SetActive(m_getItemTrans, false);

        SetActive(GetTrans(m_informationTrans, "info"), false);
        SetLabel(GetTrans(m_informationTrans, "title"), m_curShowData.collectStr);  

        if (m_curShowData.iconList == null)
        {
            zenrelin.TaskItemID itemID = new zenrelin.TaskItemID();
            itemID.type = m_curShowData.collType;
            for (int i = 0; i < 5; ++i)
            {
                itemID.quality = i + 1;
                zenrelin.ResTaskItem item = ResourceSys.Instance.GetEntry<zenrelin.ResTaskItemsList>(itemID) as zenrelin.ResTaskItem;
                Transform quaTrans = GetTrans(m_icoTransList[i], "title");
                if (item != null)
                {
                    LoadIcon(m_icoTransList[i], item.icon);
                    LoadIcon(GetTrans(m_icoTransList[i], "frame"), m_qualityFrame + (i + 1));

                    if (i > 0 && item.reward.Count > 0)
                    {
                        SetActive(quaTrans, true);
                        SetLabel(GetTrans(m_icoTransList[i], "title"), string.Format("+{0:0}%", (item.reward[0] - 1) * 100));
                    }
                }
                else
                {
                    SetActive(quaTrans, false);
                }
            }
        }
        else
        {
            for (int i = 0; i < 5; ++i)
            {
                // With fewer than five icons, the remaining slots are left untouched and keep
                // their previous content.
                if (i >= m_curShowData.iconList.Count)
                {
                    break;
                }

                Transform quaTrans = GetTrans(m_icoTransList[i], "title");
                // Caller-supplied icons carry no bonus, so every quality label is hidden.
                SetActive(quaTrans, false);

                LoadIcon(m_icoTransList[i], m_curShowData.iconList[i]);
                // Uses the caller's frame when frameList has an entry at this index; otherwise it
                // uses the default quality frame for i + 1.
                if (m_curShowData.frameList != null && i < m_curShowData.frameList.Count)
                {
                    LoadIcon(GetTrans(m_icoTransList[i], "frame"), m_curShowData.frameList[i]);
                }
                else
                {
                    LoadIcon(GetTrans(m_icoTransList[i], "frame"), m_qualityFrame + (i + 1));
                }
            }   
        }
 

        StartCoroutine(HandleCommonPaomadengResult());
    }

    /// <summary>
    /// Sets up a progress bar for a server-confirmed collect. UpdateCollect fills the bar, and
    /// HandleCollectResult runs when SendCollectReq's reply arrives.
    /// </summary>
    private void SetCollectSection()
    {
        m_onResult = HandleCollectResult;
        m_onUpdate = UpdateCollect;

        SetActive( m_resultTrans, false );
        SetActive( m_informationTrans, false );
        SetActive( m_scheduleTrans, true );
        SetGray(m_scheduleTrans, false, false);
        SetActive( m_getItemTrans, false );

        SetLabel( GetTrans( m_scheduleTrans, "title" ), m_curShowData.collectStr );

        m_scheduleSlider.value = 0.0f;
        m_curTime = 0.0f;
        // TimeUtils.MILLISECOND_TO_SECOND converts collectTime to the seconds that Time.deltaTime
        // is added in.
        m_collectTime = m_curShowData.collectTime * TimeUtils.MILLISECOND_TO_SECOND;
    }

    /// <summary>
    /// Same bar as SetCollectSection, but the reply is shown by HandleFireResult.
    /// </summary>
    private void SetFireSection()
    {
        m_onResult = HandleFireResult;
        m_onUpdate = UpdateCollect;

        SetActive(m_resultTrans, false);
        SetActive(m_informationTrans, false);
        SetActive(m_scheduleTrans, true);
        SetGray(m_scheduleTrans, false, false);
        SetActive(m_getItemTrans, false);

        SetLabel(GetTrans(m_scheduleTrans, "title"), m_curShowData.collectStr);

        m_scheduleSlider.value = 0.0f;
        m_curTime = 0.0f;
        m_collectTime = m_curShowData.collectTime * TimeUtils.MILLISECOND_TO_SECOND;
    }

    /// <summary>
    /// Sets up a bar with no server step. It ends when careEvent reaches HandleScheduleStop or when
    /// UpdateSchedule times out. No m_onResult is set, so SendCollectReq's reply would start
    /// nothing.
    /// </summary>
    private void SetScheduleSection()
    {
        m_onUpdate = UpdateSchedule;

        SetActive(m_resultTrans, false);
        SetActive(m_informationTrans, false);
        SetActive(m_scheduleTrans, true);
        SetGray(m_scheduleTrans, false, false);
        SetActive(m_getItemTrans, false);

        SetLabel(GetTrans(m_scheduleTrans, "title"), m_curShowData.collectStr);

        m_scheduleSlider.value = 0.0f;
        m_curTime = 0.0f;
        m_collectTime = m_curShowData.collectTime * TimeUtils.MILLISECOND_TO_SECOND;

        // The care handler is registered only when the caller named a care event.
        if( EEventType.EventTypeNull != m_curShowData.careEvent )
            EventSys.Instance.AddHander(m_curShowData.careEvent, HandleScheduleStop);
    }

    /// <summary>
    /// Uses UpdateSchedule, so a timeout ends through HandleScheduleStop. m_onResult is started
    /// only from a SendCollectReq reply.
    /// </summary>
    private void SetRTMonsterCollectSection()
    {
        m_onUpdate = UpdateSchedule;
        m_onResult = HandleRTMonsterCollectResult;

        SetActive(m_resultTrans, false);
        SetActive(m_informationTrans, false);
        SetActive(m_scheduleTrans, true);
        SetGray(m_scheduleTrans, false, false);
        SetActive(m_getItemTrans, false);

        SetLabel(GetTrans(m_scheduleTrans, "title"), m_curShowData.collectStr);

        m_scheduleSlider.value = 0.0f;
        m_curTime = 0.0f;
        m_collectTime = m_curShowData.collectTime * TimeUtils.MILLISECOND_TO_SECOND;
    }

    /// <summary>
    /// Shows collectStr in the result panel and closes after 1.5 seconds; a reopen before then
    /// cancels that close through InitWindowDetial.
    /// </summary>
    private void SetShowText()
    {
        SetActive( m_resultTrans, true );
        SetActive( m_informationTrans, false );
        SetActive( m_scheduleTrans, false );
        SetGray( m_scheduleTrans, false, false );
        SetActive( m_getItemTrans, false );

        SetLabel( GetTrans( m_resultTrans, "title" ), m_curShowData.collectStr );
        m_resultTween.ResetToBeginning();
        m_resultTween.PlayForward();

        Invoke( "DelayCloseCollectionWindow", 1.5f );
    }

    /// <summary>
    /// Clamps minIndex into 0..stopIndex. It then moves the highlight one slot every
    /// m_paomadengSpeed seconds, wrapping from slot 4 back to minIndex, and stops only once the
    /// deadline has passed and the highlight is on stopIndex. For example, with minIndex 2 and
    /// stopIndex 3 it shows 2, 3, 4, 2, 3, and so on. A stopIndex outside 0..4 skips the animation.
    /// </summary>
    private IEnumerator HandlePaomadengResult()
    {
        m_collectTime = Time.realtimeSinceStartup + m_curShowData.collectTime * TimeUtils.MILLISECOND_TO_SECOND;
        m_curShowData.minIndex = Mathf.Max( 0, m_curShowData.minIndex );
        m_curShowData.minIndex = Mathf.Min( m_curShowData.minIndex, m_curShowData.stopIndex );
        int curIndex = m_curShowData.minIndex - 1;
        int endIndex = m_curShowData.stopIndex;
        if( endIndex >= 0 && endIndex <= 4 )
        {
            SetActive( m_chooseTrans, true );

            do
            {
                if( ++curIndex >= 5 )
                    curIndex = m_curShowData.minIndex;

                m_chooseTrans.localPosition = m_icoTransList[curIndex].localPosition;

                yield return new WaitForSeconds( m_paomadengSpeed );
            }
            while( Time.realtimeSinceStartup < m_collectTime || curIndex != endIndex );
        }

        // Slot i shows quality i + 1, so stopIndex 3 saves and shows quality 4; a missing table
        // entry saves the quality but shows no result.
        SetResultSection( m_curShowData.collType, endIndex + 1 );
        // Waits for the result tween plus half a second before reporting, so the result stays
        // readable.
        yield return new WaitForSeconds( m_resultTween.duration + 0.5f );

        if( m_collectSuccessCb != null )
        {
            // No server call is made on this path, so msg is null.
            m_collectSuccessCb( null, true );
        }

        // Reset so a later InitWindowDetial with no state change builds nothing stale.
        m_curActType = CollectionActType.CAT_NON;
        Invoke( "DelayCloseCollectionWindow", 0.3f );
    }

    /// <summary>
    /// Same stepping loop as HandlePaomadengResult, but minIndex is used as given. It shows no
    /// result panel and reports through afterCB instead of m_collectSuccessCb.
    /// </summary>
    private IEnumerator HandleCommonPaomadengResult()
    {
        m_collectTime = Time.realtimeSinceStartup + m_curShowData.collectTime * TimeUtils.MILLISECOND_TO_SECOND;

        int curIndex = m_curShowData.minIndex - 1;
        int endIndex = m_curShowData.stopIndex;
        if (endIndex >= 0 && endIndex <= 4)
        {
            SetActive(m_chooseTrans, true);

            do
            {
                if (++curIndex >= 5)
                    curIndex = m_curShowData.minIndex;

                m_chooseTrans.localPosition = m_icoTransList[curIndex].localPosition;

                yield return new WaitForSeconds(m_paomadengSpeed);
            }
            while (Time.realtimeSinceStartup < m_collectTime || curIndex != endIndex);
        }
        
        if (m_curShowData.afterCB != null)
        {
            m_curShowData.afterCB(true);
        }

        m_curActType = CollectionActType.CAT_NON;
        Invoke("DelayCloseCollectionWindow", 0.3f);
    }

    /// <summary>
    /// The reply's collectionRsp.val is the collected quality. It is saved, then used to look up
    /// the item for the icon, frame, name label and result panel before m_collectSuccessCb gets the
    /// reply.
    /// </summary>
    private IEnumerator HandleCollectResult( tortador.SCPackage msg )
    {
        SoundManager.instance.PlaySounds(EnumUISounds.ES_CollectTask_End);
        Transform vipInfoTrans = GetTrans(m_getItemTrans, "info");
        SetActive(m_scheduleTrans, false);
        SetActive( m_getItemTrans, true );

        SetActive(vipInfoTrans, true);

        SetVipInfoText(vipInfoTrans, m_curShowData.collType);

        TaskSys.Instance.SaveTaskItem( m_curShowData.collType, msg.body.collectionRsp.val );
        zenrelin.TaskItemID itemID = new zenrelin.TaskItemID();
        itemID.type = m_curShowData.collType;
        itemID.quality = msg.body.collectionRsp.val;
        zenrelin.ResTaskItem item = ResourceSys.Instance.GetEntry<zenrelin.ResTaskItemsList>( itemID ) as zenrelin.ResTaskItem;
        Transform iconTween = GetTrans( m_getItemTrans, "item" );
        LoadIcon( iconTween, item.icon );
        // The quality frame sits on the first child of the item transform.
        LoadIcon( iconTween.GetChild( 0 ), m_qualityFrame + itemID.quality );
        SetLabel( GetTrans( m_getItemTrans, "title" ), TextData.GetText( 2000267 ) + item.name );
        SetResultSection( item );

        yield return new WaitForSeconds( m_resultTween.duration + 0.5f );

        if( m_collectSuccessCb != null )
        {
            m_collectSuccessCb( msg, true );
        }

        m_curActType = CollectionActType.CAT_NON;

        Invoke( "DelayCloseCollectionWindow", 0.3f );
    }

    /// <summary>
    /// Looks up the quality-0 entry for collType. When the entry has text, it shows it and waits
    /// for the tween; otherwise it reports success at once.
    /// </summary>
    private IEnumerator HandleFireResult(tortador.SCPackage msg)
    {
        SetActive(m_scheduleTrans, false);

        zenrelin.TaskItemID itemID = new zenrelin.TaskItemID();
        itemID.type = m_curShowData.collType;
        itemID.quality = 0;
        zenrelin.ResTaskItem item = ResourceSys.Instance.GetEntry<zenrelin.ResTaskItemsList>(itemID) as zenrelin.ResTaskItem;
        if (item != null && !string.IsNullOrEmpty(item.collectStr))
        {
            SetActive(m_resultTrans, true);
            SetLabel(GetTrans(m_resultTrans, "title"), item.collectStr);
            m_resultTween.ResetToBeginning();
            m_resultTween.PlayForward();

            yield return new WaitForSeconds(m_resultTween.duration + 0.5f);
        }

        if(m_collectSuccessCb!=null)
        {
            m_collectSuccessCb(msg, true);
        }

        m_curActType = CollectionActType.CAT_NON;

        Invoke("DelayCloseCollectionWindow", 0.3f);
    }


    /// <summary>
    /// Replays the result tween without setting its title, then reports the reply.
    /// </summary>
    private IEnumerator HandleRTMonsterCollectResult( tortador.SCPackage msg )
    {
        m_resultTween.ResetToBeginning();
        m_resultTween.PlayForward();

        yield return new WaitForSeconds( m_resultTween.duration + 0.5f );

        if( m_collectSuccessCb != null )
        {
           m_collectSuccessCb( msg, true );
        }

        m_curActType = CollectionActType.CAT_NON;
        Invoke( "DelayCloseCollectionWindow", 0.3f );
    }

    /// <summary>
    /// Saves the quality before the lookup, so it is recorded even when no table entry exists to
    /// display.
    /// </summary>
    private void SetResultSection( int type, int quality )
    {
        TaskSys.Instance.SaveTaskItem( type, quality );
        zenrelin.TaskItemID itemID = new zenrelin.TaskItemID();
        itemID.type = type;
        itemID.quality = quality;
        zenrelin.ResTaskItem item = ResourceSys.Instance.GetEntry<zenrelin.ResTaskItemsList>( itemID ) as zenrelin.ResTaskItem;
        if( item == null )
            return;

        SetResultSection( item );
    }

    private void SetResultSection( zenrelin.ResTaskItem item )
    {
        SetActive( m_resultTrans, true );
        SetLabel( GetTrans( m_resultTrans, "title" ), item.collectStr );
        m_resultTween.ResetToBeginning();
        m_resultTween.PlayForward();
    }

    /// <summary>
    /// p1 carries a CountryPrepareType and p2 the success flag. On success, the paper types send
    /// the collect request, the RT monster type reports success and closes at once, and other types
    /// do nothing. UpdateCollect calls this with p2 false and p1 null, which takes the failure
    /// branch, so p1 is never unboxed there.
    /// </summary>
    private void HandleStopColleciton(EEventType eventId, object p1, object p2)
    {
        if ( ( bool )p2 )
        {
            CountryPrepareType cpt = ( CountryPrepareType )p1;
            switch( cpt )
            {
                case CountryPrepareType.CPT_Paper:
                case CountryPrepareType.CPT_HalfPaper:
                    {
                        SendCollectReq();
                    } break;
                case CountryPrepareType.CPT_RTMonster:
                    {
                        if( m_collectSuccessCb != null )
                        {
                            m_collectSuccessCb( null, true );
                        }
                        InitWindow( false );
                    } break;
            }
        }
        else
        {
            if (m_onFaild != null)
            {
                m_onFaild();
            }
            if (m_collectSuccessCb != null)
            {
                m_collectSuccessCb(null, false);
            }

            m_curActType = CollectionActType.CAT_NON;
            InitWindow( false );
        }
    }

    /// <summary>
    /// Greys out the progress section.
    /// </summary>
    private void HandleCollectFaild()
    {
        SetGray( m_scheduleTrans, true, false );
    }

    /// <summary>
    /// Drives whichever per-frame step the current section set; sections without one leave it null.
    /// </summary>
    void Update()
    {
        if( m_onUpdate != null )
        {
            m_onUpdate();
        }
    }

    /// <summary>
    /// The bar value is elapsed time over duration. A timeout counts as failure only 2 seconds
    /// after the bar is full: with collectTime at 3 seconds, the bar fills at 3 seconds and failure
    /// fires once m_curTime passes 5.
    /// </summary>
    private void UpdateCollect()
    {
        m_curTime += Time.deltaTime;
        m_scheduleSlider.value = m_curTime / m_collectTime;
        if( m_curTime > m_collectTime + 2.0f )
        {
            HandleStopColleciton( m_curShowData.careEvent, null, false );
        }
    }

    /// <summary>
    /// Same timing as UpdateCollect, but the timeout goes to HandleScheduleStop with false in p1,
    /// the argument it reads first.
    /// </summary>
    private void UpdateSchedule()
    {
        m_curTime += Time.deltaTime;
        m_scheduleSlider.value = m_curTime / m_collectTime;
        if( m_curTime > m_collectTime + 2.0f )
        {
            HandleScheduleStop( EEventType.UI_Msg_StopCollection, false, null );
        }
    }

    /// <summary>
    /// Sends a collect request for collType. The reply callback cancels the close timer, drops the
    /// reply if the window has closed meanwhile, and otherwise starts m_onResult. The final
    /// delegate argument closes the window.
    /// </summary>
    private void SendCollectReq()
    {
        tortador.CSPackageBody cspkg = new tortador.CSPackageBody();
        tortador.CSCollectionReq collect = new tortador.CSCollectionReq();
        collect.type = m_curShowData.collType;
        collect.is_new = true;
        cspkg.collectionReq = collect;
        CNetSys.Instance.SendNetMsg( tortador.CS_CMD.CS_LOGIC_CMD_COLLECTION, cspkg, delegate ( tortador.SCPackage msg )
        {
            if (m_closeTimer >= 0)
            {
                TimerSys.Instance.RemoveTimerEvt(m_closeTimer);
                m_closeTimer = -1;
            }

            // A late reply after close must not start a result coroutine on a hidden window.
            if (m_open == false)
                return;

            if (m_onResult != null)
            {
                StartCoroutine(m_onResult(msg));
            }

        }, null, true, false, null, true, true, delegate ()
        {
            InitWindow(false);
        });

        // Only one close timer stays pending; an earlier one is removed before the new id is
        // stored.
        if( m_closeTimer >= 0 )
        {
            TimerSys.Instance.RemoveTimerEvt( m_closeTimer );
        }
        // Closes the window if no reply cancels this timer within 2 seconds.
        m_closeTimer = TimerSys.Instance.AddTimerEventByLeftTime( delegate ()
        {
            InitWindow( false );
            m_closeTimer = -1;
        }, 2.0f );
    }

    private CollectionActType m_curActType = CollectionActType.CAT_NON;
    /// <summary>
    /// Opens the bar in CAT_SCHEDULE mode. cb receives the outcome from HandleScheduleStop, and
    /// isRepeat keeps the window open after a success.
    /// </summary>
    public static void ShowSchedule( float time, string showStr, EEventType careEvent, Action<bool> cb, bool isRepeat = false )
    {
        CollectShowData itemInfo = new CollectShowData();
        itemInfo.collectStr = showStr;
        itemInfo.collType = ( int )EnumTaskItemType.ETIT_NONE;
        itemInfo.collectTime = time;
        itemInfo.careEvent = careEvent;
        itemInfo.afterCB = cb;
        itemInfo.isRepeat = isRepeat;
        UITempDataPool.InsetData( EnumUITempData.ETD_CollectionData, itemInfo );
        TortaDorWindowMgr.Instance.SetWindowStatus( TortaDorWindowEnum.task_collection_ui_window, true, ( int )CollectionActType.CAT_SCHEDULE );
    }

    /// <summary>
    /// Highlight mode with caller icons. A null iconList falls back to table lookups by ETIT_NONE.
    /// </summary>
    public static void ShowPaomadeng(float time, string showStr, int stopIndex, int minIndex, List<string> iconList, List<string> frameList = null, Action<bool> cb = null)
    {
        CollectShowData itemInfo = new CollectShowData();
        itemInfo.collectStr = showStr;
        itemInfo.collType = (int)EnumTaskItemType.ETIT_NONE;
        itemInfo.collectTime = time;
        itemInfo.afterCB = cb;
        itemInfo.stopIndex = stopIndex;
        itemInfo.minIndex = minIndex;
        itemInfo.iconList = iconList;
        itemInfo.frameList = frameList;
        UITempDataPool.InsetData(EnumUITempData.ETD_CollectionData, itemInfo);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_collection_ui_window, true, (int)CollectionActType.CAT_PAOMADENG);
    }

    /// <summary>
    /// Highlight mode whose five slots come from the task item table for taskItemType.
    /// </summary>
    public static void ShowPaomadeng(float time, string showStr, int stopIndex, int minIndex, int taskItemType, Action<bool> cb = null)
    {
        CollectShowData itemInfo = new CollectShowData();
        itemInfo.collectStr = showStr;
        itemInfo.collType = taskItemType;
        itemInfo.collectTime = time;
        itemInfo.afterCB = cb;
        itemInfo.stopIndex = stopIndex;
        itemInfo.minIndex = minIndex;
        itemInfo.iconList = null;
        itemInfo.frameList = null;
        UITempDataPool.InsetData(EnumUITempData.ETD_CollectionData, itemInfo);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_collection_ui_window, true, (int)CollectionActType.CAT_PAOMADENG);
    }

    /// <summary>
    /// Only collectStr is set; the other fields keep their defaults, which SetShowText does not
    /// read.
    /// </summary>
    public static void ShowTaskCollectionText( string showStr )
    {
        CollectShowData itemInfo = new CollectShowData();
        itemInfo.collectStr = showStr;
        UITempDataPool.InsetData( EnumUITempData.ETD_CollectionData, itemInfo );
        TortaDorWindowMgr.Instance.SetWindowStatus( TortaDorWindowEnum.task_collection_ui_window, true, ( int )CollectionActType.SetShowText );
    }

    /// <summary>
    /// Id of the pending close timer, or -1 when none is pending.
    /// </summary>
    private int m_closeTimer = -1;
    /// <summary>
    /// Reads the success flag from p1 if it is a bool, otherwise from p2, because callers pass it
    /// in either position. It removes the care-event handler, reports to afterCB and runs m_onFaild
    /// on failure. It closes on failure or when isRepeat is false, so a repeating schedule stays
    /// open after a success.
    /// </summary>
    private void HandleScheduleStop(EEventType eventId, object p1, object p2)
    {
        if( EEventType.EventTypeNull != m_curShowData.careEvent )
        {
            EventSys.Instance.RemoveHander( this );
            SetEventHandler();
        }

        bool showok = false;
        if (p1 is bool)
        {
            showok = (bool)p1;
        }else if(p2 is bool){
            showok = (bool)p2;
        }

        if(m_curShowData.afterCB!=null)
        {
            m_curShowData.afterCB(showok);
        }
        if (!showok)
        {
            if (m_onFaild != null)
            {
                m_onFaild();
            }        
        }

        if (showok == false || m_curShowData.isRepeat == false)
        {
            InitWindow(false);
        }       
    }

    /// <summary>
    /// Closes through the window manager rather than InitWindow directly.
    /// </summary>
    private void DelayCloseCollectionWindow()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(m_currentWindowEnum, false);
    }

    /// <summary>
    /// When the current VIP's minimum quality is above 1, it searches lower ids downward for the
    /// first one with a smaller minimum and shows id + 1. For example, current id 5 with minimum 3
    /// and id 3 with minimum 2 shows 4. When the minimum is 1, it searches higher ids up to 99 for
    /// the first one above 1 and shows that id. Otherwise, or if the search finds nothing, the info
    /// row is hidden.
    /// </summary>
    private void SetVipInfoText(Transform infoTrans, int collType)
    {
        zenrelin.VIP curVip = VipSys.Instance.GetCurrentVip();

        int minQua = GetMinQuality(collType, curVip);

        if (minQua > 1)
        {
            for (int i = curVip.ID - 1; i >= 0; --i)
            {
                zenrelin.VIP checkVip = ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>(i) as zenrelin.VIP;
                if (checkVip == null)
                {
                    break;
                }

                if (minQua > GetMinQuality(collType, checkVip))
                {
                    SetLabel(GetTrans(infoTrans, "VIP_Num"), i + 1);
                    SetLabel(GetTrans(infoTrans, "title"), TextData.GetText(2000268, WindowRoot.GetQualityStr(minQua, true)));
                    return;
                }
            }
        }
        else if (minQua == 1)
        {
            for (int i = curVip.ID + 1; i < 100; ++i)
            {
                zenrelin.VIP checkVip = ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>(i) as zenrelin.VIP;
                if (checkVip == null)
                {
                    break;
                }

                if (1 < GetMinQuality(collType, checkVip))
                {
                    SetLabel(GetTrans(infoTrans, "VIP_Num"), i);
                    SetLabel(GetTrans(infoTrans, "title"), TextData.GetText(2000269, WindowRoot.GetQualityStr(GetMinQuality(collType, checkVip), true)));
                    return;
                }
            }
        }

        SetActive(infoTrans, false);
    }

    /// <summary>
    /// Only the three listed item types read a VIP field; any other type gives 0, which makes
    /// SetVipInfoText hide its row.
    /// </summary>
    private int GetMinQuality(int collType, zenrelin.VIP res)
    {
        int minQua = 0;
        switch ((EnumTaskItemType)collType)
        {
            case EnumTaskItemType.ETIT_INTELLIGENCE:
                {
                    minQua = res.minIntellQua;
                    break;
                }
            case EnumTaskItemType.ETIT_POKERBOOK:
                {
                    minQua = res.minPokeQua;
                    break;
                }
            case EnumTaskItemType.ETIT_EXPENSIVEBOOK:
                {
                    minQua = res.minStealBookQua;
                    break;
                }
        }

        return minQua;
    }

    /// <summary>
    /// The data passed from the Show methods to the opened window through UITempDataPool. Each Show
    /// method sets only some fields, and the rest keep their default values.
    /// </summary>
    public class CollectShowData
    {
        /// <summary>
        /// Scaled by TimeUtils.MILLISECOND_TO_SECOND wherever it is read.
        /// </summary>
        public float collectTime;
        public int collType;
        public string collectStr;
        public EEventType careEvent;
        public Action<bool> afterCB;
        /// <summary>
        /// Slot index 0..4 where the highlight stops; values outside that range skip the animation.
        /// </summary>
        public int stopIndex;
        public int minIndex;
        public List<string> iconList;
        public List<string> frameList;
        public bool isRepeat;
    }
}
