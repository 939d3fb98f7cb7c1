/*
 * Tracks escort car data for every car the client is told about, and spawns scene objects only for
 * cars whose route places them on the current map. The public CreateObject only stores the data by
 * uid. UpdateMgr rescans that data about once a second, works out each car's zone from elapsed
 * time and speed along routes built in Init, and queues cars that are on this map. Frames without
 * a scan hand one queued car to the preloader, whose callback spawns it through the protected
 * CreateObject. Route segments are stored per country and separated by a zone-change gap of speed
 * times m_changeZoneTime.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;
using tortador;
using System;

public class RTBusinessCarMgr : RTBaseObjectMgr
{
	/// <summary>
	/// Registered car data by uid, including cars with no scene object yet.
	/// </summary>
	protected	TortaDorDictionary<int, RTBusinessCarData>	m_carObjDataMap	= new TortaDorDictionary<int, RTBusinessCarData>(null, null);
	/// <summary>
	/// Starts at float.MaxValue so the first UpdateMgr call that passes the gate scans at once;
	/// Clear restores this value.
	/// </summary>
	private		float									createTime		= float.MaxValue;
	/// <summary>
	/// Cars picked by the latest scan for spawning, taken from the end one per frame.
	/// </summary>
	private		List<RTBusinessCarData>					m_createList	= new List<RTBusinessCarData>();

	/// <summary>
	/// Route segments per country, shared by all instances and rebuilt by Init.
	/// </summary>
	private	static	Dictionary<int, List<PathData>>	m_pathConfig		= new Dictionary<int, List<PathData>>();
	private	static	float							m_changeZoneTime	= 0.0f;

	/// <summary>
	/// One route segment within a single zone type. m_wayDistance[i] is the length from point i to
	/// point i+1, so it holds one entry fewer than m_wayPoint, and m_totalPathDist is the sum of
	/// those lengths.
	/// </summary>
	protected class PathData
	{
		public	int				m_zoneType;
		public	float			m_totalPathDist;

		public	List<Vector3>	m_wayPoint		= new List<Vector3>();
		public	List<float>		m_wayDistance	= new List<float>();

		public	void	SetWayPoint( Vector3[] pointList )
		{
			m_wayPoint.Clear();
			m_wayDistance.Clear();
			m_totalPathDist = 0.0f;

			m_wayPoint.AddRange( pointList );

			for ( int i = 1; i < pointList.Length; i++ )
			{
				float	dist = TortaDorTools.Get2DDistance( pointList[ i - 1 ], pointList[ i ], TortaDorTools.AxleType.y );
				m_wayDistance.Add( dist );
				m_totalPathDist += dist;
			}
		}

		public	void	AddWayPoint( Vector3 pos )
		{
			int	count = m_wayPoint.Count;
			// The first point adds no distance; each later point adds its length from the previous
			// one.
			if ( count > 0 )
			{
				float	dist = TortaDorTools.Get2DDistance( m_wayPoint[ count - 1 ], pos, TortaDorTools.AxleType.y );
				m_wayPoint.Add( pos );
				m_wayDistance.Add( dist );
				m_totalPathDist += dist;
				return;
			}

			m_wayPoint.Add( pos );
		}

		public	List<Vector3>	GetLeftWayPoint( float alreadyMove )
		{
			// Negative progress counts as the start of the segment.
			alreadyMove = Mathf.Max( 0.0f, alreadyMove );

			List<Vector3>	left_points = new List<Vector3>();
			// Example: points A, B, C with lengths 10 and 5 and alreadyMove 12. Since 12 is not
			// below 10, 2 remains; 2 is below 5, which gives a point 40% of the way from B to C,
			// followed by C. Progress at or past the total returns an empty list.
			for ( int i = 0; i < m_wayDistance.Count; i++ )
			{
				if ( alreadyMove < m_wayDistance[ i ] )
				{
					left_points.Add( Vector3.Lerp( m_wayPoint[ i ], m_wayPoint[ i + 1 ], alreadyMove / m_wayDistance[ i ] ) );
					for ( int j = i + 1; j < m_wayPoint.Count; j++ )
					{
						left_points.Add( m_wayPoint[ j ] );
					}
					break;
				}

				alreadyMove -= m_wayDistance[ i ];
			}

			return	left_points;
		}

		public	Vector3	GetCurrentPos( float alreadyMove )
		{
			alreadyMove = Mathf.Max( 0.0f, alreadyMove );

			// Same walk as GetLeftWayPoint, but returns only the interpolated point, or
			// Vector3.zero once progress reaches the segment's end.
			for ( int i = 0; i < m_wayDistance.Count; i++ )
			{
				if ( alreadyMove < m_wayDistance[ i ] )
				{
					return	Vector3.Lerp( m_wayPoint[ i ], m_wayPoint[ i + 1 ], alreadyMove / m_wayDistance[ i ] );
				}

				alreadyMove -= m_wayDistance[ i ];
			}

			return	Vector3.zero;
		}
	}

	public override	void Init()
	{
		base.Init();

		// Gap time between zones, later multiplied by car speed.
		m_changeZoneTime	= ConstantsData.GetValue( ( int )ResBasicConstants.countryYabiaoChangeServerDelay );

		Dictionary <object, ProtoBuf.IExtensible>   table = ResourceSys.Instance.GetTable<ResCarRouteList>();

		Dictionary<int, List<ResCarRoute>>	path_info_map	= new Dictionary<int, List<ResCarRoute>>();
		List<ResCarRoute>					path_info_list	= null;

		ResCarRoute	road_info = null;

		foreach ( ProtoBuf.IExtensible ex in table.Values )
		{
			road_info = ex as ResCarRoute;

			// Groups route rows by nation.
			if ( !path_info_map.TryGetValue( road_info.nation, out path_info_list ) )
			{
				path_info_list = new List<ResCarRoute>();
				path_info_map.Add( road_info.nation, path_info_list );
			}

			path_info_list.Add( road_info );
		}

		m_pathConfig.Clear();

		foreach ( KeyValuePair<int, List<ResCarRoute>> keyValue in path_info_map )
		{
			// Sorts each nation's rows by ascending order before they are split into segments.
			keyValue.Value.Sort ( (ResCarRoute a, ResCarRoute b)=>
			{
				return a.order - b.order;
			});

			List<PathData>	path_data_list	= new List<PathData>();
			m_pathConfig.Add( keyValue.Key, path_data_list );

			int previousPathType	= -1;
			PathData	cur_path_data = null;

			for ( int i = 0; i < keyValue.Value.Count; i++ )
			{
				// A new segment starts whenever the zone type differs from the previous row's, so
				// a zone that appears again later gets its own segment.
				if ( keyValue.Value[ i ].zoneType != previousPathType )
				{
					previousPathType	= keyValue.Value[ i ].zoneType;
					cur_path_data	= new PathData();
					cur_path_data.m_zoneType = previousPathType;
					path_data_list.Add( cur_path_data );
				}

				cur_path_data.AddWayPoint( Vector3Util.Vector3( keyValue.Value[ i ].Pos ) );
			}
		}

		// Handlers for path end, car removal and application pause are registered here.
		EventSys.Instance.AddHander ( EEventType.RTMonsterPathMoveEnd, HandlePathMoveEnd );
		EventSys.Instance.AddHander ( EEventType.RemoveRTBusinessCar, HandleRemoveRTBusinessCar );
		EventSys.Instance.AddHander ( EEventType.OnApplicationPause, HandleApplicationPause );

		m_carObjDataMap.Clear();

		// The route table is removed from ResourceSys once it has been read; only m_pathConfig is
		// used afterwards.
		ResourceSys.Instance.RemoveTable<ResCarRouteList>();
	}

	public	List<Vector3>	CalculatePath( RTBusinessCarData objData )
	{
		List<Vector3>		dest_way_points	= new List<Vector3>();

		List<PathData>	path_frame_list = null;
		int	current_time = TimerSys.Instance.GetCurrentDateTime();
		if ( m_pathConfig.TryGetValue( objData.m_country, out path_frame_list ) )
		{
			// Progress is the time elapsed since m_startTime times speed, and each finished
			// segment plus the gap after it is subtracted. Example: speed 2, 30 elapsed, segments
			// of 40 and 50, gap time 5 gives 60 − 40 − 10 = 10, so the result is the second
			// segment's remaining points from progress 10. Inside a gap the value goes negative
			// and the whole next segment is returned. An unknown country or a finished route gives
			// an empty list.
			float	alreadyMove		= ( current_time - objData.m_startTime ) * objData.m_speed;
			float	changeZoneDist	= objData.m_speed * m_changeZoneTime;
			for ( int i = 0; i < path_frame_list.Count; i++ )
			{
				if ( path_frame_list[ i ].m_totalPathDist > alreadyMove )
				{
					return	path_frame_list[ i ].GetLeftWayPoint( alreadyMove );
				}

				alreadyMove -= path_frame_list[ i ].m_totalPathDist;
				alreadyMove -= changeZoneDist;
			}
		}

		return	dest_way_points;
	}

	public	int		CalculateCurrentZone( RTBusinessCarData objData )
	{
		int	current_time = TimerSys.Instance.GetCurrentDateTime();
		// Returns -1 before the start time or while the car is inside a zone-change gap, and the
		// segment's zone type while the car is on a segment. Returns 0 when the country has no
		// routes or the route is finished; UpdateMgr treats 0 as a car to drop.
		if ( objData.m_startTime > current_time )
		{
			return	-1;
		}

		List<PathData>	path_frame_list = null;
		if ( m_pathConfig.TryGetValue( objData.m_country, out path_frame_list ) )
		{
			float	alreadyMove		= ( current_time - objData.m_startTime ) * objData.m_speed;
			float	changeZoneDist	= objData.m_speed * m_changeZoneTime;
			for ( int i = 0; i < path_frame_list.Count; i++ )
			{
				if ( path_frame_list[ i ].m_totalPathDist > alreadyMove )
				{
					return	path_frame_list[ i ].m_zoneType;
				}

				alreadyMove -= path_frame_list[ i ].m_totalPathDist;

				// Unlike CalculatePath, a car still inside the gap is reported as -1 rather than
				// as being in the next zone.
				if ( alreadyMove < changeZoneDist )
				{
					// -1，不显示
					return	-1;
				}

				alreadyMove -= changeZoneDist;
			}
		}

		return	0;
	}

	protected	void	HandlePathMoveEnd( EEventType eventId, object p1, object p2 )
	{
		RTObject	ro = p1 as RTObject;
		if ( ro == null )
		{
			return;
		}

		//是否是镖车
		if ( ro.m_rtObjectData.m_ID.m_resID.type == ( int )ObjectRTTypes.escortCar )
		{
			// Only escort car types are destroyed when their path ends; other objects raising the
			// event are ignored.
			DestroyObject ( ro.m_rtObjectData.m_ID );
		}
	}

	void	HandleRemoveRTBusinessCar( EEventType eventId, object p1, object p2 )
	{
		// p1 carries the car uid; the data is dropped and marked m_trueDelete before its scene
		// object, if any, is destroyed.
		int	uid		= ( int )p1;

		RTBusinessCarData	objData	= null;
		if ( m_carObjDataMap.TryGetValue( uid, out objData ) )
		{
			m_carObjDataMap.Remove( uid );
			objData.m_trueDelete = true;
			DestroyObject( objData.m_ID );
		}
	}

	void	HandleApplicationPause( EEventType eventId, object p1, object p2 )
	{
		// isPause
		if ( ( bool )p1 )
		{
			return;
		}

		// Runs only on resume, when p1 is false, and only while on the country border map.
		if ( !RealTimePVPSys.Instance.CheckIsCountryBorder() )
		{
			return;
		}

        //跨国界或游戏暂停重新计算路径
        RTObject obj = null;
        for (int i = 0; i < m_objectKeys.Count; i++)
		{
			if ( m_objects.TryGetValue( m_objectKeys[ i ], out obj ) )
			{
				RTBusinessCar	carObj = obj as RTBusinessCar;
				// Each spawned car's AI is reset to StateType.None and given a path recalculated
				// from the current time.
				if ( carObj != null && carObj.m_fightLogic != null )
				{
					(carObj.m_fightLogic as RTObjectAI).ChangeState( RTObjectAI.StateType.None );
					carObj.AddWayPoint ( CalculatePath( carObj.m_carData ), true );
				}
			}
		}
    }

	public	override	void	UpdateMgr()
	{
		base.UpdateMgr();

		// Nothing is scanned or spawned off the border map or before loading finishes.
		if ( !RealTimePVPSys.Instance.CheckIsCountryBorder () || !HandleLoadingWindow.m_loadingOver )
		{
			return;
		}

        createTime += Time.deltaTime;
        // Scanning and spawning alternate: a frame that crosses the one-second mark rescans, and
        // every other frame spawns at most one queued car.
        if (createTime > 1)
        {
            createTime = 0.0f;
            // The queue is rebuilt on each scan, so a car not yet spawned is queued again if it is
            // still in this zone.
            m_createList.Clear();
            int currTime = TimerSys.Instance.GetCurrentDateTime();
            int zoneType = CCountryBorderPVPSys.Instance.CountryMapID;
            for (int i = 0; i < m_carObjDataMap.Count; i++)
            {
                RTBusinessCarData objData = m_carObjDataMap.GetValue(i);
                // Only cars past their start time and not yet born are considered; a zone of -1
                // leaves them waiting.
                if (objData.m_startTime < currTime)
                {
                    if (!objData.m_isBorn)
                    {
                        int objZoneType = CalculateCurrentZone(objData);
                        // Zone 0 means the route is over or unknown. The data is removed, marked
                        // for true deletion and returned to the pool, and --i revisits the same
                        // index.
                        if (objZoneType == 0)
                        {
                            // 地图关闭没用了
                            m_carObjDataMap.Remove(objData.m_uid);
                            objData.m_trueDelete = true;
                            ObjectPool.PushObject(objData);
                            --i;
                        }
                        else if (objZoneType == zoneType)
                        {
                            m_createList.Add(objData);
                        }
                    }
                }
            }
        }
        else
        {
            DelayCreateObjects();
        }
	}

	protected	void	DelayCreateObjects()
	{
		// Spawning waits until the monster root transform exists.
		if ( RealTimeMonsterSys.Instance.RootTrans == null )
		{
			return;
		}

		int	count = m_createList.Count;
		if ( count > 0 )
		{
			RTBusinessCarData	data = m_createList[ count - 1 ];
			m_createList.RemoveAt( count - 1 );

			// The car is spawned in the preload callback through the protected CreateObject.
			CPreloadSys.Instance.AddRTPVPLoadItem (data, () =>
			{
				CreateObject (data);
			});
		}
	}

	public	override	RTObject	CreateObject( RTObjectData objectData, Transform rootTrans )
	{
		RTBusinessCarData	carData	= objectData as RTBusinessCarData;

		// Registers data only and returns null. For a uid seen before, the old scene object is
		// destroyed and the data replaced. rootTrans is unused.
		if ( m_carObjDataMap.ContainsKey( carData.m_uid ) )
		{
			DestroyObject( carData.m_ID );
            m_carObjDataMap.Remove( carData.m_uid );
        }
		m_carObjDataMap.Add( carData.m_uid, carData );

		return	null;
	}

	protected	RTObject	CreateObject( RTObjectData	objectData )
	{
		RTBusinessCarData			car_data	= objectData as RTBusinessCarData;
		if ( car_data == null || car_data.m_tableData == null )
		{
			return null;
		}

		// An already spawned car is re-initialised and its path recalculated instead of spawning
		// again.
		if ( m_objects.ContainsKey( objectData.m_ID ) )
		{
			RTBusinessCar monsterCtrl = m_objects[ objectData.m_ID ] as RTBusinessCar;
			monsterCtrl.Init( car_data );
			monsterCtrl.AddWayPoint( CalculatePath( car_data ), true );
			return	m_objects[ objectData.m_ID ];
		}

		// The seed depends on the current time and the number of spawned objects.
		UnityEngine.Random.seed	= TimerSys.Instance.GetCurrentDateTime() + m_objects.Count;
		// Range gives an int from 0 to 100, which maps to a yaw from 180 down to -180 degrees; for
		// example, 25 gives (-0.5 + 1) × 180 = 90.
		float	randomAngle	= ( UnityEngine.Random.Range( 0,
														  101 ) / -50.0f + 1 ) * 180.0f;

		string	model		= car_data.m_tableData.model;

		//如果没有高清包先用默认模型
		if ( !DownLoadSys.Instance.CheckIsAssetsReady() )
		{
			model = "monster_biaoche_jin";
		}

		// An insured car uses the model name with a _qi suffix, and the suffix is also applied to
		// the fallback model.
		if ( car_data.m_hasInsurance )
		{
			model	+= "_qi";
		}

		GameObject	game_obj	= CreateGameObject(	model, car_data.m_tableData.monsterName,
													RealTimeMonsterSys.Instance.RootTrans,
													Vector3.zero, car_data.m_scale,
													new Vector3( 0, randomAngle, 0 ) );
		if ( game_obj != null )
		{
			TortaDorTools.SetActive ( game_obj, true );

			TortaDorTools.GetOrAddComponent<AnimMgr>( game_obj ).Init();

			//attack collider
			Collider[]	colliders = game_obj.GetComponentsInChildren <Collider>();
			foreach ( Collider col in colliders )
			{
				col.enabled = true;
			}

			// All skinned and plain mesh renderers, including those on inactive children, are
			// turned off on spawn.
			SkinnedMeshRenderer[]	objs = game_obj.GetComponentsInChildren<SkinnedMeshRenderer>( true );
			foreach ( SkinnedMeshRenderer ob in objs )
			{
				ob.enabled = false;
			}

			MeshRenderer[]	meshObjs = game_obj.GetComponentsInChildren<MeshRenderer>( true );
			foreach ( MeshRenderer ob in meshObjs )
			{
				ob.enabled = false;
			}

			Transform renderer = TortaDorUITools.GetTrans ( game_obj.transform, "MeshRenderer" );
			if ( renderer != null )
			{
				TortaDorTools.GetOrAddComponent<ShaderController>( renderer.gameObject ).StartTransparent( false );
			}

			TortaDorTools.GetOrAddComponent<RTBusinessCarAI>( game_obj );
			RTBusinessCar monsterCtrl = TortaDorTools.GetOrAddComponent<RTBusinessCar>( game_obj );

			monsterCtrl.Init( car_data );
			// The animator uses the table model name even when the instantiated model was swapped
			// or suffixed.
			TortaDorTools.InitMonsterAnimator( game_obj, car_data.m_tableData.model, PlayerAnimatorType.Country );

			// The car is placed at the origin and then receives the remaining route points from
			// CalculatePath.
			monsterCtrl.AddWayPoint( CalculatePath( car_data ), true );

			AddObject( objectData.m_ID, monsterCtrl );

			return	monsterCtrl;
		}

		return	null;
	}

	public	RTBusinessCar	HandleRTBusinessCarHPNotify( SCEscortHPNotity hpNotify )
	{
		RTBusinessCar	businessCar	= GetRTBusinessCar( hpNotify.car_id );
		if ( businessCar != null )
		{
			businessCar.HandleHPNotify( hpNotify.hp );
			return	businessCar;
		}
		else
		{
			RTBusinessCarData	carData = null;
			if ( m_carObjDataMap.TryGetValue( hpNotify.car_id, out carData ) )
			{
				// For a car with no scene object, only an HP drop is stored. Reaching zero or
				// below marks the car robbed and raises CountryYabiaoRob, and null is returned.
				if ( hpNotify.hp < carData.m_hp )
				{
					carData.m_hp	= hpNotify.hp;
					carData.m_monsterData.m_currentHP	= hpNotify.hp;
					if ( carData.m_monsterData.m_currentHP <= 0 )
					{
						carData.m_hasRob	= true;
 
						EventSys.Instance.AddEvent ( EEventType.CountryYabiaoRob, carData );
					}
				}
			}
		}

		return	null;
	}

	public	RTBusinessCar	GetRTBusinessCar( int carId )
	{
		RTBusinessCarData	carData = null;
		// Returns the scene object only when the data is registered and its ID has been spawned.
		if ( m_carObjDataMap.TryGetValue( carId, out carData ) )
		{
			if ( m_objects.ContainsKey( carData.m_ID ) )
			{
				return	m_objects[ carData.m_ID ] as RTBusinessCar;
			}
		}

		return	null;
	}

	public	RTBusinessCarData	GetRTBusinessCarData( int carId )
	{
		RTBusinessCarData	carData = null;
		if ( m_carObjDataMap.TryGetValue( carId, out carData ) )
		{
			return	carData;
		}

		return	null;
	}

	public	override void	Clear()
	{
		base.Clear();
		// Resetting createTime makes the next update that passes the gate scan immediately.
		createTime = float.MaxValue;
	}

	public	void	CalculateCurrentZoneAndPos( int carId, out int zone, out Vector3 pos )
	{
		zone	= -1;
		pos		= Vector3.zero;

		// A spawned car reports the current map and a point 3 units ahead along its forward
		// direction.
		RTBusinessCar	car = GetRTBusinessCar( carId );
		if ( car != null )
		{
			zone = CCountryBorderPVPSys.Instance.CountryMapID;
			pos = car.transform.position + car.transform.forward * 3.0f;
			return;
		}

		RTBusinessCarData businessCarData	= null;
		if ( m_carObjDataMap.TryGetValue( carId, out businessCarData ) )
		{
			int	current_time = TimerSys.Instance.GetCurrentDateTime();
			List<PathData>	path_frame_list = null;
			if ( m_pathConfig.TryGetValue( businessCarData.m_country, out path_frame_list ) )
			{
				// Unspawned cars use the same route walk as CalculatePath; inside a gap the
				// negative progress is clamped, giving the first point of the next segment. The
				// defaults, zone -1 and Vector3.zero, stay when nothing matches.
				float	alreadyMove		= ( current_time - businessCarData.m_startTime ) * businessCarData.m_speed;
				float	changeZoneDist	= businessCarData.m_speed * m_changeZoneTime;
				for ( int i = 0; i < path_frame_list.Count; i++ )
				{
					if ( path_frame_list[ i ].m_totalPathDist > alreadyMove )
					{
						pos		= path_frame_list[ i ].GetCurrentPos( alreadyMove );
						zone	= path_frame_list[ i ].m_zoneType;
						return	;
					}

					alreadyMove -= path_frame_list[ i ].m_totalPathDist;
					alreadyMove -= changeZoneDist;
				}
			}
		}
	}
}
