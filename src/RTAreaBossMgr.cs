/*
 * Builds and tracks area boss scene objects for the real-time map, then applies server sync
 * messages to them. CreateObject reuses an existing entry with the same ID or instantiates the
 * model through the base CreateGameObject. It then attaches AI, controller and attack components,
 * registers the boss in the shared m_objects map and raises HP and minimap events. The three Sync
 * methods rebuild an RTObjectID from the message's monster id and sequence under the boss type,
 * and act only when that key is already registered. DestroyObject queues the minimap hide event
 * before the base class releases the object.
 */
using UnityEngine;
using zenrelin;
using tortador;

public class RTAreaBossMgr : RTBaseObjectMgr
{
	public override RTObject	CreateObject( RTObjectData	objectData, Transform rootTrans )
	{
		RTAreaBossData	boss_data = objectData as RTAreaBossData;
		// Both the cast and the table row are required, since model and name for normal scene
		// bosses come from m_tableData.
		if ( boss_data == null || boss_data.m_tableData == null )
		{
			return null;
		}

		// A boss already registered under this ID is re-initialised with the new data instead of
		// spawning a second model.
		if ( m_objects.ContainsKey( objectData.m_ID ) )
		{
			m_objects[ objectData.m_ID ].Init ( boss_data );
			return	m_objects[ objectData.m_ID ];
		}

		string	model	= "";
		string	name	= "";

		if ( boss_data.m_rtObjectSceneType == ClinetRTObjectSceneType.Normal )
		{
			model	= boss_data.m_tableData.model;
			name	= boss_data.m_tableData.monsterName;

			//如果没有高清包先从表里挑个模型先用着
			if ( !DownLoadSys.Instance.CheckIsAssetsReady() )
			{
				// Without downloaded assets, the model comes from the boss resource row with id 1,
				// while the name still comes from the table.
				ResRTMonster res_monster = RealTimeMonsterSys.GetResRTMonster( new ResRTMonsterID( ( int )ObjectRTTypes.boss, 1 ) );
				if ( res_monster != null )
				{
					model = res_monster.model;
				}
			}
		}
		else
		{
			// Other scene types take model path and name from m_monsterData instead of the table
			// row.
			model	= boss_data.m_monsterData.m_modelPath;
			name	= boss_data.m_monsterData.m_name;
		}

		GameObject	game_obj	= CreateGameObject(	model, name,
													rootTrans,
													boss_data.m_bornPos, boss_data.m_scale, boss_data.m_bornEuler );
		if ( game_obj != null )
		{
			TortaDorTools.SetActive ( game_obj, true );

			TortaDorTools.GetOrAddComponent<AnimMgr>( game_obj ).Init();

			//attack collider
			Collider[]	colliders = game_obj.GetComponentsInChildren <Collider>();
			// Every child collider is enabled, including any box collider on the weapon child
			// checked below.
			foreach ( Collider col in colliders )
			{
				col.enabled = true;
			}

			Transform attack_trans = TortaDorUITools.GetTrans ( game_obj.transform, "Bon_Weapon" );
			// Attack components are added only when a child named Bon_Weapon exists and already
			// carries a BoxCollider.
			if ( attack_trans != null && TortaDorTools.GetComponent<BoxCollider>( attack_trans.gameObject ) != null )
			{
				TortaDorTools.GetOrAddComponent<AttackItemCtrl>( attack_trans.gameObject );
				TortaDorTools.GetOrAddComponent<AttackCollision>( attack_trans.gameObject );
			}

			Transform renderer = TortaDorUITools.GetTrans ( game_obj.transform, "MeshRenderer" );
			if ( renderer != null )
			{
				TortaDorTools.GetOrAddComponent<ShaderController>( renderer.gameObject ).StartTransparent( false );
			}
			TortaDorTools.GetOrAddComponent<RTAreaBossAI>( game_obj );
			RTAreaBoss	monster_ctrl	= TortaDorTools.GetOrAddComponent<RTAreaBoss>( game_obj );
			TortaDorTools.InitMonsterAnimator( game_obj, model, PlayerAnimatorType.All );

			// Init runs after the AI component and animator are in place, and the controller is
			// registered only after Init.
			monster_ctrl.Init( boss_data );
			AddObject( objectData.m_ID, monster_ctrl );

			// Uses AddEventNow, unlike the minimap event below, and passes whether the HP bar
			// should show.
			EventSys.Instance.AddEventNow( EEventType.Country_RTMonsterAddOrUpdateHP, boss_data, boss_data.m_isShowHP );

			ParticleSystem[]	partic_system	= game_obj.GetComponentsInChildren <ParticleSystem>();
			// Particle objects under the model start inactive.
			foreach ( ParticleSystem ps in partic_system )
			{
				ps.gameObject.SetActive( false );
			}

			// Treasure monsters get no world boss minimap marker.
			if ( !monster_ctrl.IsTreasureMonster() )
			{
				EventSys.Instance.AddEvent( EEventType.MiniMap_WorldBoss_Show, objectData.m_ID );
			}

			if ( GoalMgrSys.Instance != null )
			{
				GoalMgrSys.Instance.AddEvent( GoalMessageType.NewMonsterCreate, GoalMgrSys.GetSelfCtrlGoalKey() );
			}

			return	monster_ctrl;
		}

		return	null;
	}

	public override void UpdateObjects()
	{
	}

	public void	SyncAreaBossStatus( SCAreaBossSyncHP	syncInfo )
	{
		if ( syncInfo == null )
		{
			return;
		}

		for ( int i = 0; i < syncInfo.hps.Count; i++ )
		{
			// Each HP entry is matched by boss type, its monster id and server sequence; entries
			// with no spawned boss are skipped.
			RTObjectID	id = new RTObjectID( new ResRTMonsterID( ( int )ObjectRTTypes.boss, syncInfo.hps[ i ].m_id ), syncInfo.hps[ i ].seq );
			if ( m_objects.ContainsKey( id ) )
			{
				( m_objects[ id ] as RTAreaBoss ).RefreshCreatureStatus( syncInfo.hps[ i ].hp );
			}
		}
	}

	public void	SyncAreaBossSkill( SCPVESkill syncInfo )
	{
		if ( syncInfo == null )
		{
			return;
		}

		RTObjectID	id = new RTObjectID( new ResRTMonsterID( ( int )ObjectRTTypes.boss, syncInfo.mid ), syncInfo.seq );
		if ( m_objects.ContainsKey( id ) )
		{
			RTAreaBoss	boss_monster	= m_objects[ id ] as RTAreaBoss;
			(boss_monster.m_fightLogic as RTAreaBossAI).SyncSkill( syncInfo );

			boss_monster.RefreshCreatureStatus( syncInfo.hp );
		}
	}

	public	void	SyncAreaBossMove( SCPVEMove syncInfo )
	{
		if ( syncInfo == null )
		{
			return;
		}

		RTObjectID	id = new RTObjectID( new ResRTMonsterID( ( int )ObjectRTTypes.boss, syncInfo.mid ), syncInfo.seq );
		if ( m_objects.ContainsKey( id ) )
		{
			RTAreaBoss	boss_monster = m_objects[ id ] as RTAreaBoss;
			// Speed and HP are written to the controller before the AI receives the move message.
			boss_monster.m_speed	= syncInfo.self_speed;

			boss_monster.RefreshCreatureStatus( syncInfo.hp );

			(boss_monster.m_fightLogic as RTAreaBossAI).SyncMove( syncInfo );
		}
	}

	public	override void	DestroyObject( RTObjectID id )
	{
		// The hide event is queued before the base class removes and releases the object, and it
		// is sent even when nothing is registered under the ID.
		EventSys.Instance.AddEvent( EEventType.MiniMap_WorldBoss_Hide, BossClearType.One, id );

		base.DestroyObject ( id );
	}
}
