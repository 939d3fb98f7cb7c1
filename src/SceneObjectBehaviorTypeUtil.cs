/*
 * Maps behavior type values to the classes that implement them, and to the creature animation
 * state each type uses. The static constructor fills both tables before any member runs.
 * ToSceneObjectBehavior creates a fresh instance of the mapped class by reflection.
 * GetSceneObjectAnimType looks up an animation state through a whitelist of types and a positional
 * array indexed by the enum's integer value.
 */
using System;
using System.Collections.Generic;

public static class SceneObjectBehaviorTypeUtil
{
    /// <summary>
    /// Type to behavior class. Each key can be added once, and a duplicate Add throws inside the
    /// static constructor, which would break every later use of this class.
    /// </summary>
    static Dictionary<SceneObjectBehaviorType, Type> m_btMap;
    /// <summary>
    /// Indexed by a behavior type's integer value, not by its position in m_behaviorAnimMapKeys, so
    /// the entries must follow the enum's declared order. Adding an enum member without adding an
    /// entry here shifts every later mapping. A whitelisted value past the last entry throws when
    /// looked up.
    /// </summary>
    static Creature.CreatureGameState[] m_behaviorAnimArray = new Creature.CreatureGameState[]
	{
		Creature.CreatureGameState.CGS_None,
		Creature.CreatureGameState.CGS_None,
		Creature.CreatureGameState.CGS_Idle,
		Creature.CreatureGameState.CGS_Move,
		Creature.CreatureGameState.CGS_None,
		Creature.CreatureGameState.CGS_None,
		Creature.CreatureGameState.CGS_Idle,
		Creature.CreatureGameState.CGS_Move,
		Creature.CreatureGameState.CGS_None,
		Creature.CreatureGameState.CGS_Idle,
		Creature.CreatureGameState.CGS_None,
		Creature.CreatureGameState.CGS_Idle,
		Creature.CreatureGameState.CGS_Move,
		Creature.CreatureGameState.CGS_None,
		Creature.CreatureGameState.CGS_None,

		Creature.CreatureGameState.CGS_Fish_SitDown,
		Creature.CreatureGameState.CGS_Fish_Cast,
		Creature.CreatureGameState.CGS_Fish_Stand,
		Creature.CreatureGameState.CGS_Fish_StopStand,
		Creature.CreatureGameState.CGS_Fish_Risetothebait,
		Creature.CreatureGameState.CGS_Fish_Stop,
		Creature.CreatureGameState.CGS_Fish_Finishup,

		Creature.CreatureGameState.CGS_MainCityPrepare,

		Creature.CreatureGameState.CGS_Fish_SitDown,
		Creature.CreatureGameState.CGS_Fish_Stand,
		Creature.CreatureGameState.CGS_Fish_Stop,
		Creature.CreatureGameState.CGS_Fish_Cast,
		Creature.CreatureGameState.CGS_Fish_Finishup,

		Creature.CreatureGameState.CGS_Idle,
		Creature.CreatureGameState.CGS_Move,
		Creature.CreatureGameState.CGS_None,
		Creature.CreatureGameState.CGS_None,
		Creature.CreatureGameState.CGS_Casual,
		Creature.CreatureGameState.CGS_Idle,
		Creature.CreatureGameState.CGS_Move,
		Creature.CreatureGameState.CGS_Casual,
		Creature.CreatureGameState.CGS_Idle,
		Creature.CreatureGameState.CGS_Move,
		Creature.CreatureGameState.CGS_Casual,
	};

    /// <summary>
    /// Whitelist of types that get an animation state. Types not in it, such as every Enter and
    /// Leave type, get CGS_None whatever the array holds at their index.
    /// </summary>
    static List<SceneObjectBehaviorType> m_behaviorAnimMapKeys;

	/// <summary>
	/// Throws KeyNotFoundException for a type with no m_btMap entry, such as NPCMove1, which
	/// appears only in the whitelist. Each call returns a new instance made through the class's
	/// public parameterless constructor. Init is not called here.
	/// </summary>
	public static SceneObjectBehavior ToSceneObjectBehavior(this SceneObjectBehaviorType t)
	{
		SceneObjectBehavior ret = System.Activator.CreateInstance(m_btMap[t]) as SceneObjectBehavior;

		return ret;
	}

    /// <summary>
    /// A linear scan of the whitelist. On a match, the array is read at the type's own integer
    /// value: a whitelisted type whose value is 3 gets the fourth entry, CGS_Move.
    /// </summary>
    public static Creature.CreatureGameState GetSceneObjectAnimType(SceneObjectBehaviorType t)
    {
        for (int i = 0; i < m_behaviorAnimMapKeys.Count; i++)
        {
            if (t == m_behaviorAnimMapKeys[i])
            {
                return m_behaviorAnimArray[(int)(m_behaviorAnimMapKeys[i])];
            }

            
        }
        // Returned for every type not in the whitelist.
        return Creature.CreatureGameState.CGS_None;
    }

    /// <summary>
    /// Runs once before the class is first used. Both tables are built here, and nothing in this
    /// class changes them afterwards.
    /// </summary>
    static SceneObjectBehaviorTypeUtil()
    {
        m_btMap = new Dictionary<SceneObjectBehaviorType, Type>();
        m_btMap.Add(SceneObjectBehaviorType.PlayerMove1, typeof(SceneObjectBehaviorPlayerMove));
        m_btMap.Add(SceneObjectBehaviorType.PlayerIdle1, typeof(SceneObjectBehaviorPlayerIdle));
        m_btMap.Add(SceneObjectBehaviorType.PlayerEnter1, typeof(SceneObjectBehaviorPlayerEnter));
        m_btMap.Add(SceneObjectBehaviorType.PlayerLeave1, typeof(SceneObjectBehaviorPlayerLeave));

		m_btMap.Add(SceneObjectBehaviorType.PlayerMountStandby1, typeof(SceneObjectBehaviorPlayerMountStandBy));
        m_btMap.Add(SceneObjectBehaviorType.PlayerMountIdle1, typeof(SceneObjectBehaviorPlayerMountIdle));
        m_btMap.Add(SceneObjectBehaviorType.PlayerMountMove1, typeof(SceneObjectBehaviorPlayerMountMove));

        m_btMap.Add(SceneObjectBehaviorType.SelfMove1, typeof(SceneObjectBehaviorSelfMove));
        m_btMap.Add(SceneObjectBehaviorType.SelfIdle1, typeof(SceneObjectBehaviorSelfIdle));
        m_btMap.Add(SceneObjectBehaviorType.SelfEnter1, typeof(SceneObjectBehaviorSelfEnter));
        m_btMap.Add(SceneObjectBehaviorType.SelfLeave1, typeof(SceneObjectBehaviorSelfLeave));

		m_btMap.Add(SceneObjectBehaviorType.SelfMountStandby1, typeof(SceneObjectBehaviorSelfMountStandBy));
        m_btMap.Add(SceneObjectBehaviorType.SelfMountIdle1, typeof(SceneObjectBehaviorSelfMountIdle));
        m_btMap.Add(SceneObjectBehaviorType.SelfMountMove1, typeof(SceneObjectBehaviorSelfMountMove));

        // NPC idle, enter and leave reuse the player behavior classes, so those NPCs share the
        // player behaviors' code.
        m_btMap.Add(SceneObjectBehaviorType.NPCIdle1, typeof(SceneObjectBehaviorPlayerIdle));
        m_btMap.Add(SceneObjectBehaviorType.NPCEnter1, typeof(SceneObjectBehaviorPlayerEnter));
        m_btMap.Add(SceneObjectBehaviorType.NPCLeave1, typeof(SceneObjectBehaviorPlayerLeave));
        m_btMap.Add(SceneObjectBehaviorType.NPCStand1, typeof(SceneObjectBehaviorNPCStand));

        // Fishing and main-city entries. Some class names differ from their type names; for
        // example, PlayerFishSitdown creates SceneObjectBehaviorPlayerStartFish.
        m_btMap.Add(SceneObjectBehaviorType.FishSitDown, typeof(SceneObjectBehaviorFishSitDown));
        m_btMap.Add(SceneObjectBehaviorType.FishStand, typeof(SceneObjectBehaviorFishStand));
        m_btMap.Add(SceneObjectBehaviorType.FishStop, typeof(SceneObjectBehaviorFishStop));
        m_btMap.Add(SceneObjectBehaviorType.PlayerFishSitdown, typeof(SceneObjectBehaviorPlayerStartFish));
        m_btMap.Add(SceneObjectBehaviorType.PlayerFishStand, typeof(SceneObjectBehaviorPlayerFishStand));
        m_btMap.Add(SceneObjectBehaviorType.PlayerFishStop, typeof(SceneObjectBehaviorPlayerFishStop));
        m_btMap.Add(SceneObjectBehaviorType.FishRisetothebait, typeof(SceneObjectBehaviorFishRisetothebait));
        m_btMap.Add(SceneObjectBehaviorType.FishCast, typeof(SceneObjectBehaviorFishCast));
        m_btMap.Add(SceneObjectBehaviorType.FishFinishUp, typeof(SceneObjectBehaviorFishFinishup));
        m_btMap.Add(SceneObjectBehaviorType.PlayerFishFinishup, typeof(SceneObjectBehaviorPlayerFishFinishup));
        m_btMap.Add(SceneObjectBehaviorType.PlayerFishCast, typeof(SceneObjectBehaviorPlayerFishCast));
        m_btMap.Add(SceneObjectBehaviorType.FishStopStand, typeof(SceneObjectBehaviorFishStopStand));
        m_btMap.Add(SceneObjectBehaviorType.MainCityPrepare, typeof(SceneObjectBehaviorMainCityPrepare));

        // Mount types map to their own classes, separate from the PlayerMount and SelfMount types
        // above.
        m_btMap.Add(SceneObjectBehaviorType.MountLeave, typeof(SceneObjectBehaviorMountLeave));
        m_btMap.Add(SceneObjectBehaviorType.MountMove, typeof(SceneObjectBehaviorMountMove));
        m_btMap.Add(SceneObjectBehaviorType.MountEnter, typeof(SceneObjectBehaviorMountEnter));
		m_btMap.Add(SceneObjectBehaviorType.MountStandBy, typeof(SceneObjectBehaviorMountStandBy));
        m_btMap.Add(SceneObjectBehaviorType.MountIdle, typeof(SceneObjectBehaviorMountIdle));

        // Order in this list has no effect on results, since each key is matched by value. A type
        // added here also needs an array entry at its integer value.
        m_behaviorAnimMapKeys = new List<SceneObjectBehaviorType>();
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.PlayerMove1);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.SelfMove1);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.NPCMove1);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.PlayerIdle1);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.SelfIdle1);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.NPCIdle1);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.NPCStand1);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.FishSitDown);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.FishStand);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.FishStop);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.FishRisetothebait);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.FishCast);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.FishFinishUp);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.PlayerFishSitdown);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.PlayerFishStand);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.PlayerFishCast);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.PlayerFishStop);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.PlayerFishFinishup);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.FishStopStand);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.MainCityPrepare);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.MountMove);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.MountIdle);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.MountEnter);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.MountLeave);
		m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.PlayerMountStandby1);
		m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.SelfMountStandby1);
		m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.MountStandBy);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.PlayerMountIdle1);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.SelfMountIdle1);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.PlayerMountMove1);
        m_behaviorAnimMapKeys.Add(SceneObjectBehaviorType.SelfMountMove1);
    }
}
