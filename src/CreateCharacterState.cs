/*
 * Game state for character creation: entering it forces a garbage collection, preloads player
 * sounds with the fixed argument 103 and sets up main-city sounds before the base entry runs.
 */
using System;
using UnityEngine;

public class CreateCharacterState : BaseGameState
{
    public override void Init()
    {
        base.Init();
    }

    public override void Enter()
    {
        GC.Collect();
        CPreloadSys.Instance.PreLoadPlayerSounds(103,false);
        SoundManager.instance.InitSounds(EnumSceneType.EST_MainCity);
        base.Enter();
    }

    public override void Leave()
    {
        base.Leave();
    }


    public override JalvoLiaStateType GetStateType()
    {
        return JalvoLiaStateType.CreateCharacterState;
    }
}
