/*
 * Runs a scripted jump when the player walks into this trigger. On entry it turns the player
 * toward the destination, raises the static isJumping flag, hides the weapon and the hint effect,
 * and disables the trigger box. Update then counts unpaused frames: it switches the scene
 * ColliderBox object off and on and plays a landing effect. From frame 70 it clears the flag,
 * shows the weapon, sends the resume events and turns height correction back on.
 */
using UnityEngine;

public class JumpTriggerBoxColider : TortaDorMonoBehaviour
{

    Vector3 m_destPoint = Vector3.zero;

    bool m_isActive = false;



    /// <summary>
    /// Counts handled entries; after the first, later collisions are ignored, so each trigger
    /// starts one jump.
    /// </summary>
    int m_hasEnter = 0;
    /// <summary>
    /// Static, so one flag covers every trigger of this type; the per-instance player field decides
    /// which trigger counts frames.
    /// </summary>
    public static bool isJumping = false;
    int frameCount = 0; // 参与计算的帧数
    Transform player = null;
    Transform m_fxTrans = null; //环指特效


    GameObject m_gameObject;


    /// <summary>
    /// Only destPoint is kept; pass and batch are not stored.
    /// </summary>
    public void InitPara(int pass, int batch, Vector3 destPoint)
    {
        m_destPoint = destPoint;
    }

    // Use this for initialization
    void Start()
    {
        WindowRoot.SetLayer(this.gameObject, LayerMask.NameToLayer("Door"));
        m_fxTrans = transform.Find("fx_huasuo_tishi");

    }

    // Update is called once per frame
    void Update()
    {

        UpdatePlayerPosition();
    }

    private void UpdatePlayerPosition()
    {
        // 如果是有暂停 就不增加帧数
        if (!isJumping || null == player || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
            return;

        // Counting is frame based, so the step times below scale with frame rate; paused frames
        // and frames with no jump in progress add nothing.
        frameCount++;

        if (5 == frameCount)
        {
            // 到达指定位置后关闭场景碰撞盒进行模型切换
            SetSceneColliderBoxState(false);
        }

        if (frameCount == 39)
        {
            AddFx("fx_xinshou_zhujueluodi_diyi", player);
        }

        // Because of the else-if, frame 60 only restores the scene collider, and the reset runs
        // from frame 70 on.
        if (60 == frameCount)
        {
            SetSceneColliderBoxState(true);
        }

        // 两边都切换完成后清除跳转标志位，恢复武器挂件，通知开启自动搜索
        else if (frameCount >= 70)
        {
            isJumping = false;
            frameCount = 0;
            player = null;
            SetWeaponActive(true);
            EventSys.Instance.AddEventNow(EEventType.AutoAttackSearchDoor, true, null);
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_BoomTimeUI, true, true);

            //[jinshansi] 切换结束后恢复矫正脚底
            var actor = GameTargetManager.CreateInstance().GetPlayer() as CPlayer;
            if (actor != null)
            {
                actor.NeedCorrectHeight = true;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // 如果玩家传送过去后再被撞了的话，那么不进行传送，直接把它传回去
        //temp fix bug 玩家脚是另一个collider, 所有有下面的判断

        var player = GameTargetManager.CreateInstance().GetPlayer() as CPlayer;

        if (null != player)
        {
            // Only the player's own Collider or CharacterController starts the jump; any other
            // collider is ignored.
            if (other != player.GetComponent<Collider>() && other != player.GetComponent<CharacterController>())
            {
                return;
            }
        }

        if (m_hasEnter > 0)
        {
            return;
        }

        //[jinshansi] 切换时取消脚底矫正
        player.NeedCorrectHeight = false;
        this.player = player.transform;
        frameCount = 0;
        isJumping = true;
        player.m_fightLogic.ClearAttack(false);
        ChangePlayerRoation(this.player);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_BoomTimeUI, null, null);
        EventSys.Instance.AddEventNow(EEventType.AutoAttackSearchDoor, false, null);
        EventSys.Instance.AddEventNow(EEventType.ClearPressWhenPlayAnim, null, null);
        player.SetCreatureState(Creature.CreatureGameState.CGS_Fight_Jump);
        EventSys.Instance.AddEventNow(EEventType.MoveCamera, "jinshansi_tiaoyue", false);
        // The scene collider object is looked up by name at each jump; if it is absent,
        // SetSceneColliderBoxState does nothing.
        m_gameObject = GameObject.Find("ColliderBox");
        SetWeaponActive(false);
        m_fxTrans.gameObject.SetActive(false);
        GetComponent<BoxCollider>().enabled = false;
        m_hasEnter++;



    }

    private void SetSceneColliderBoxState(bool state)
    {
        if (null == m_gameObject)
            return;

        TortaDorUITools.SetActive(m_gameObject.transform, state);
    }

    /// <summary>
    /// Turns the player horizontally toward m_destPoint by using the player's own height for the
    /// target, in local coordinates; nothing happens without a main camera.
    /// </summary>
    private void ChangePlayerRoation(Transform trans)
    {
        if (null == trans || null == Camera.main)
            return;

        //主角朝风车开始转
        Quaternion toRotation = Quaternion.LookRotation(new Vector3(m_destPoint.x, trans.localPosition.y, m_destPoint.z) - trans.localPosition);
        trans.localRotation = toRotation;
    }

    /// <summary>
    /// 激活主角武器
    /// </summary>
    /// <param name="active"></param>
    private void SetWeaponActive(bool active)
    {
        Transform player = GameTargetManager.CreateInstance().GetPlayer().transform;
        if (null == player)
        {
            return;
        }

        AnimatorControllerMgr animatorContrall = player.GetComponent<AnimatorControllerMgr>();
        if (null != animatorContrall)
        {
            animatorContrall.ShowWeapon(active);
        }
    }

    /// <summary>
    /// 添加指定特效到parent
    /// </summary>
    private void AddFx(string name, Transform parent)
    {
        // An existing effect child is switched off and on to restart it; otherwise a new copy is
        // loaded, parented to parent and placed at its origin.
        Transform skillTransform = TortaDorUITools.GetTrans(parent, name);

        if (null != skillTransform)
        {
            TortaDorUITools.SetActive(skillTransform, false);
            TortaDorUITools.SetActive(skillTransform, true);
            return;
        }

        GameObject skillGo = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, name, RessStorgeType.RST_Never, false, null) as GameObject;
        if (skillGo == null)
        {
            return;
        }

        skillGo.SetActive(true);

        Transform skillTrans = skillGo.transform;
        skillTrans.parent = parent;
        skillTrans.localPosition = Vector3.zero;

        TortaDorTools.SetActive(skillGo, true);
    }
}
