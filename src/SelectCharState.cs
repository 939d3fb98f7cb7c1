/*
 * Game state for character selection: Enter sets up the main-city sounds before entering the base
 * state, while Init and GameUpdate do nothing.
 */
using tortador;
using UnityEngine;

public class SelectCharState:BaseGameState
{

    public override void Init()
    {

    }

    public override void Enter()
    {
        InitSounds();
        base.Enter();
    }

    public override void Leave()
    {
        base.Leave();
    }

    public override void GameUpdate()
    {

    }
   
    public override JalvoLiaStateType GetStateType()
    {
        return JalvoLiaStateType.SelectCharState;
    }
    
    void InitSounds()
    {
        SoundManager.instance.InitSounds(EnumSceneType.EST_MainCity);
    }
}
