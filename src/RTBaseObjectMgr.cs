/*
 * Provides the shared registry for real-time map objects. RTObjectID is a value key, and
 * RTBaseObjectMgr keeps a dictionary from ID to object plus a key list that preserves insertion
 * order for iteration. Init must run before anything else, since it creates both collections.
 * Subclasses override CreateObject and use CreateGameObject to instantiate models and AddObject to
 * register them. AddObject, RemoveObject, DestroyObject, UpdateObjects and Clear keep the map and
 * the list in step, and lookups walk the key list.
 */
using System.Collections.Generic;
using UnityEngine;

public class RTObjectID
{
	public	zenrelin.ResRTMonsterID	m_resID;
	public	int								m_svrSeq;

	public	void	Init( zenrelin.ResRTMonsterID resID, int svrSeq )
	{
		m_resID		= resID;
		m_svrSeq	= svrSeq;
	}

	public	RTObjectID( zenrelin.ResRTMonsterID resID, int svrSeq )
	{
		Init ( resID, svrSeq );
	}

	public	RTObjectID( zenrelin.ResRTMonsterID resID )
	{
		Init( resID, 0 );
	}

	public	RTObjectID( int type, int id, int svrSeq )
	{
		Init ( new zenrelin.ResRTMonsterID( type, id ), svrSeq );
	}

	public	RTObjectID( int type, int id )
	{
		Init ( new zenrelin.ResRTMonsterID( type, id ), 0 );
	}

	/// <summary>
	/// Equal IDs always give equal hashes, because the hash uses only the compared fields. Example:
	/// type 2, id 3, sequence 4 gives 20000 + 3000 + 4 = 23004.
	/// </summary>
	public override	int	GetHashCode()
	{
		return	m_resID.type * 10000 + m_resID.id * 1000 + m_svrSeq;
	}

	/// <summary>
	/// Value equality over type, id and server sequence lets IDs built fresh from sync messages
	/// find stored entries.
	/// </summary>
	public	bool	Equals( RTObjectID obID )
	{
		return m_resID.id == obID.m_resID.id && m_resID.type == obID.m_resID.type && m_svrSeq == obID.m_svrSeq;
	}

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }
        RTObjectID id = obj as RTObjectID;
        if (id == null)
        {
            return false;
        }
        return this.Equals(id);
    }
}

public class RTBaseObjectMgr
{
	protected	Dictionary<RTObjectID, RTObject>	m_objects;
	protected	List<RTObjectID>					m_objectKeys;

	protected	CCountryLoadMgr	m_loadMgr = new CCountryLoadMgr();

	public virtual void Init()
	{
		m_objects	 	= new Dictionary<RTObjectID, RTObject>();
		m_objectKeys	= new List<RTObjectID>();
	}

	public virtual void Release()
	{
		Clear();
	}

	protected virtual void	AddObject( RTObjectID key, RTObject value )
	{
		// Duplicate keys are ignored, so the first object registered under an ID stays until it is
		// removed.
		if ( !m_objects.ContainsKey( key ) )
		{
			m_objects.Add( key, value );
			m_objectKeys.Add( key );
		}
	}

	protected virtual void	RemoveObject( RTObjectID key )
	{
		if ( m_objects.ContainsKey( key ) )
		{
			m_objects.Remove( key );
			m_objectKeys.Remove( key );
		}
	}

	public virtual RTObject CreateObject( RTObjectData	objectData, Transform rootTrans )
	{
		return	null;
	}

	public virtual GameObject CreateGameObject( string model, string name, Transform rootTrans, Vector3 pos, Vector3 scale, Vector3 rotation )
	{
		// 使用非缓存方式，防止引用计数紊乱
		GameObject	game_obj	= ResourceMgr.GetInstantiateAsset( RessType.RT_MonsterPrefab, model, RessStorgeType.RST_Never, false, null ) as GameObject;
		// When the monster prefab type has no such model, the map element type is tried; if both
		// fail, the model name is logged and null is returned.
		if ( game_obj == null )
		{
			// 地图有用到野外怪物资源，兼容以下
			game_obj = ResourceMgr.GetInstantiateAsset( RessType.RT_MapElement, model, RessStorgeType.RST_Never, false, null ) as GameObject;
			if ( game_obj == null )
			{
				CDebug.LogError( "no this model " + model );
				return	null;
			}
		}

		// Position is set in world space, while scale and Euler angles are local to rootTrans.
		Transform	game_trans	= game_obj.transform;
		game_trans.parent			= rootTrans;
		game_trans.position			= pos;
		game_trans.localScale		= scale;
		game_trans.localEulerAngles	= rotation;

		return	game_obj;
	}

	public virtual void DestroyObject( RTObjectID id )
	{
		if ( m_objects.ContainsKey( id ) )
		{
			// The object is removed from both collections before Release, so it is no longer
			// registered while it is released.
			RTObject	rt_obj = m_objects[ id ];
			RemoveObject( id );
			rt_obj.Release();
		}
	}

	public virtual void UpdateObjects()
	{
		// Walks the ordered keys and prunes two cases: entries whose object compares as null, as a
		// destroyed Unity component does, and keys missing from the map. Each removal is followed
		// by i-- so the shifted next key is not skipped.
		for ( int i = 0; i < m_objectKeys.Count; i++ )
		{
			RTObject	ob = null;
			if ( m_objects.TryGetValue ( m_objectKeys[ i ], out ob ) )
			{
				if ( ob == null )
				{
					m_objects.Remove( m_objectKeys[ i ] );
					m_objectKeys.RemoveAt( i );
					i--;
				}
				else
				{
					// 获取自己的玩家数据
					CRTPVPPlayerData	player_data = RealTimePVPSys.Instance.m_data.GetPlayerByRid ( CAccMgr.Instance.RID );
					// Loading levels are only updated once the local player's record and player
					// object exist; each live object's level is computed from that player and the
					// object.
					if ( player_data != null && player_data.m_player != null )
					{
						int	loadingLevel = m_loadMgr.CaculateMonsterLoadingLevel( player_data.m_player, ob );
						ob.m_loadController.SetLoadingLevel( loadingLevel, ob.ForceUpdate );
					}
				}
			}
			else
			{
				m_objectKeys.RemoveAt( i );
				i--;
			}
		}
	}

    public virtual void UpdateMgr()
    {
    }

	public virtual void Clear()
	{
		for ( int i = 0; i < m_objectKeys.Count; i++ )
		{
			RTObject	ob = null;
			// Null objects are skipped here, but their keys are still dropped by the Clear calls
			// below.
			if ( m_objects.TryGetValue ( m_objectKeys[ i ], out ob ) && ob != null )
			{
                ob.Release();
			}
		}

		m_objects.Clear();
		m_objectKeys.Clear();
	}

	public virtual List<GameObject>	GetGameObjects()
	{
		List<GameObject>	real_objects = new List<GameObject>();

		RTObject	ob	= null;
		for ( int i = 0; i < m_objectKeys.Count; ++i )
		{
			// Objects in the death state are left out.
			if ( m_objects.TryGetValue ( m_objectKeys[ i ], out ob ) && ob != null && ob.CreatureState != Creature.CreatureGameState.CGS_Death )
			{
				real_objects.Add( ob.gameObject );
			}
		}

		return	real_objects;
	}

	public	virtual RTObject	GetRTCretureByID( RTObjectID rtID )
	{
		RTObject	ob	= null;
		for ( int i = 0; i < m_objectKeys.Count; i++ )
		{
			// Linear scan over the keys; returns null when no key matches.
			if ( m_objectKeys[ i ].Equals( rtID ) && m_objects.TryGetValue( m_objectKeys[ i ], out ob ) )
			{
				return	ob;
			}
		}

		return	ob;
	}

	public	virtual List<GameObject>	GetRTGameObjectsByResMonsterID( int resID )
	{
		List<GameObject>	real_objects = new List<GameObject>();

		RTObject	ob = null;
		for ( int i = 0; i < m_objectKeys.Count; ++i )
		{
			// Matches on the table row's monsterID; objects with no game object or no table row
			// are left out.
			if ( m_objects.TryGetValue( m_objectKeys[ i ], out ob )
					&& ob.gameObject != null
					&& ob.m_rtObjectData.m_tableData != null
					&& ob.m_rtObjectData.m_tableData.monsterID == resID )
			{
				real_objects.Add( ob.gameObject );
			}
		}

		return	real_objects;
	}
	
	public virtual RTObject	GetOneRTObject()
	{
		RTObject	ob	= null;
		for ( int i = 0; i < m_objectKeys.Count; i++ )
		{
			// Returns the first living object in insertion order, or null.
			if ( m_objects.TryGetValue( m_objectKeys[ i ], out ob ) && ob != null && ob.CreatureState != Creature.CreatureGameState.CGS_Death )
			{
				return	ob;
			}
		}

		return	null;
	}
}
