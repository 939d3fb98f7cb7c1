/*
 * Runs a trigger box on the Door layer that puts the player into the strop state when they walk
 * into it. Start caches the level state and hooks the OpenStropTrigger event, which sets the
 * active flag while the box's pass matches the state's pass. Update copies that flag onto the hint
 * effect and the collider's trigger mode until the box is entered. OnTriggerEnter works once, one
 * pass after the box's own: it switches the player state, swaps the weapons for a handle_wood
 * object and disables the collider. UpdateInput picks ColliderBox objects by a mouse or touch ray
 * unless an active UI camera is hit first.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;

public class StropTriggerBoxColider : TortaDorMonoBehaviour
{
	private int m_pass;
	private int m_batch;
	private GameState m_gamestate;
	private CBaseGameType.state m_state;
	private bool m_isActive = false;
	private Transform m_fxTrans;
	public int m_hasEnter = 0;
	private bool m_isInitFlag = false;
	//需要判断的UI摄像机列表
	private List<Camera> m_uiCameras;
	//点击可以二次触发对象存储链表
	private Dictionary<string,List<GameObject>> m_hitObjs;
	/// <summary>
	/// Local rotation and position for the handle_wood object. Sex 1 uses the male values and any
	/// other value the female ones.
	/// </summary>
	Vector3 FemaleHandWoodRotation = new Vector3(-1.91f, 79.33f, 0.17f);
	Vector3 FemaleHandWoodPos = new Vector3(-0.03f, 2.22f, 0f);
	Vector3 MaleHandWoodPos = new Vector3(-0.025f,2.67f ,0.006f);
	Vector3 MaleHandWoodRotation = new Vector3(-0.94f, 90.24f, 0.08f);
	
	/// <summary>
	/// Must be called with the box's pass; Update, the event handler and OnTriggerEnter all compare
	/// m_pass with the level state's pass.
	/// </summary>
	public void InitPara(int pass,int batch)
	{
		m_pass = pass;
		m_batch = batch;
	}
	// Use this for initialization
	void Start ()
	{
		WindowRoot.SetLayer (gameObject, LayerMask.NameToLayer ("Door"));
		m_gamestate = (GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState);
		m_state = m_gamestate.getCurrentState();
		m_fxTrans = transform.Find("fx_huasuo_tishi");
		
		// The handler reads m_state as cached in Start, and casts the event's first value to bool,
		// so that value must be a bool.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.OpenStropTrigger, (eventId, p1, p2) => {
			if (m_state.pass == m_pass)
			{
				m_isActive = (bool)p1;
			}
		});
		m_uiCameras = new List<Camera>();
		m_hitObjs = new Dictionary<string, List<GameObject>>();
		List<GameObject> data = new List<GameObject>();
		// Only the ColliderBox list exists, and UpdateInput reads it by that name.
		m_hitObjs.Add("ColliderBox", data);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Once the box is entered, it stops copying the flag, so the effect and collider stay as
		// OnTriggerEnter left them.
		if (m_hasEnter > 0)
			return;

		if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
			return;

		// Pass 1 is left out here, so a box with pass 1 keeps its scene settings.
		if (m_state.pass == m_pass && m_pass != 1)
		{
			m_fxTrans.gameObject.SetActive(m_isActive);
			GetComponent<BoxCollider>().isTrigger = m_isActive;
		}
	}

	void OnTriggerEnter(Collider other)
	{		
		// Only the player's Collider or its CharacterController gets through; any other collider
		// is ignored.
		if (other != GameTargetManager.CreateInstance().GetPlayer().GetComponent<Collider>()
		    && other != GameTargetManager.CreateInstance().GetPlayer().GetComponent<CharacterController>())
			return;

		if (m_hasEnter > 0)
			return;

		// Example: a box with pass 2 fires while the state's pass is 3.
		if (m_state.pass - 1 == m_pass)
		{
			EventSys event_sys = GameRoot.GetGameSystem<EventSys>();

			// If the player is already in the strop state, only the flag is cleared. Either way,
			// the effect and collider are then switched off, and m_hasEnter blocks any repeat.
			if (GameTargetManager.CreateInstance().GetPlayer().CreatureState != Creature.CreatureGameState.CGS_Strop)
			{
				GameTargetManager.CreateInstance().GetPlayer().SetCreatureState(Creature.CreatureGameState.CGS_Strop);
				GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI , null);
				EventSys.Instance.AddEventNow(EEventType.MoveCameraState, false);
				EventSys.Instance.AddEventNow(EEventType.ClearPressWhenPlayAnim);
				
				GameState.SetLevelStateType(GameState.ELevelStateType.Level_StropMoving, true);	
				
				//进入剥洋葱时隐藏武器
				showWeapon(false);

				//把镜头转到背后
				GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, 4, -5.0f);
				
				//把开启自动攻击关掉
				event_sys.AddEvent(EEventType.AutoAttackSearchDoor , false);
				GameTargetManager.CreateInstance().GetPlayer().m_isInStrop = false;
				GameTargetManager.CreateInstance().GetPlayer().m_fightLogic.ClearAttack();
				m_isActive = false;
			}
			else
			{
				m_isActive = false;
			}
			
			m_fxTrans.gameObject.SetActive(false);
			
			GetComponent<BoxCollider>().enabled = false;
			m_hasEnter++;
		}
	}
	
	public void showWeapon(bool isShow)
	{
		Transform player = GameTargetManager.CreateInstance().GetPlayer().transform;
		Transform rtrans = TortaDorUITools.GetTrans(player,"weaponNodeRight");
		Transform ltrans = TortaDorUITools.GetTrans(player,"weaponNodeLeft");
		
		if (ltrans.childCount > 0)
			NGUITools.SetActive(ltrans.gameObject,isShow);
		if (rtrans.childCount > 0)
			NGUITools.SetActive(rtrans.gameObject,isShow);
		// Hiding weapons loads a handle_wood instance and parents it to the player. Showing them
		// destroys that instance if it is found.
		if (false == isShow)
		{
			//拿瓢
			GameObject wood = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement,"handle_wood",RessStorgeType.RST_Never);
			wood.transform.parent = player;
			NGUITools.SetActive(wood,true);
			if(CAccMgr.Instance.Sex == 1)
			{
				wood.transform.localEulerAngles = MaleHandWoodRotation;
				wood.transform.localPosition = MaleHandWoodPos;
			}
			else
			{
				wood.transform.localEulerAngles = FemaleHandWoodRotation;
				wood.transform.localPosition = FemaleHandWoodPos;
			}
		}
		else
		{
			Transform tfHandWood = TortaDorUITools.GetTrans(player,"handle_wood");
			if(tfHandWood != null)
				ResourceAdaptImp.Instance.Destroy(RessType.RT_MapElement,"handle_wood",tfHandWood.gameObject);
		}
	}

	bool HasInput()
	{
		// A left mouse press, or the first touch ending, counts as a click.
		if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
		{
			return true;
		}
		return false;
	}

	public void GetActiveUICameras(ref List<Camera> cs)
	{
		// Adds each active child of the camera root that has a Camera component. The list is only
		// added to, so callers clear it first.
		for (int idx = 0; idx < TortaDorWindowMgr.Instance.m_cameraRootTrans.childCount; idx++)
		{
			Transform ui_camera_trans = TortaDorWindowMgr.Instance.m_cameraRootTrans.GetChild(idx);
			if (!NullUtil.IsNull(ui_camera_trans))
			{
				if (NullUtil.IsNull(ui_camera_trans) || ui_camera_trans.gameObject.activeInHierarchy == true)
				{
					Camera cam = ui_camera_trans.GetComponent<Camera>();
					if (!NullUtil.IsNull(cam))
					{
						cs.Add(cam);
					}
				}
			}
		}
	}

	void UpdateInput()
	{
		if (HasInput())
		{
			m_uiCameras.Clear();
			GetActiveUICameras(ref m_uiCameras);
			//UI触发区域判定
			for(int i = 0; i < m_uiCameras.Count; i++)   
			{ 
				Camera cam= m_uiCameras[i];   
				// Any hit on an active UI camera's culling layers ends the click, so UI in front
				// blocks the scene pick.
				if(Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), 1000f, cam.cullingMask))
				{
					return;

				}				
			}		
			//主摄像机触发区域判定
			Camera camera = Camera.main;
			m_hitObjs["ColliderBox"].Clear();
			// Casts up to 1000 units on the Door layer and keeps only hits tagged ColliderBox. The
			// first of those in the returned array goes to OnObjectClicked.
			RaycastHit[] hits = Physics.RaycastAll(camera.ScreenPointToRay(Input.mousePosition), 1000f, 1 << LayerMask.NameToLayer("Door"));
			foreach (var hit in hits) {
				GameObject hitObj = hit.collider.gameObject;
				if(hitObj.tag.Equals("ColliderBox"))
				{
					m_hitObjs[hitObj.tag].Add(hitObj);
				}
			}
			if(m_hitObjs["ColliderBox"].Count > 0)
			{
				OnObjectClicked(m_hitObjs["ColliderBox"][0]);
			}
		}
	}
	/// <summary>
	/// Virtual so subclasses can react to clicks. Here an object carrying this component returns at
	/// once.
	/// </summary>
	protected virtual void OnObjectClicked(GameObject go) 
	{
		string objname = go.name;
		//非门触发
		StropTriggerBoxColider box_member = go.GetComponent<StropTriggerBoxColider>();
		if (!NullUtil.IsNull(box_member))//洋葱
		{
			return;
		}
	}
}
