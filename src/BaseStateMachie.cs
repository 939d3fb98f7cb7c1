/*
 * State machine contract: looks up BaseFightState by FightStateType and forwards StateMessage
 * notifications.
 */
using UnityEngine;

public interface BaseStateMachie
{
    void RegisterAIState();

    BaseFightState GetStateByType(FightStateType type);

    void Init();

    void Update();

    void Notify(StateMessage msg, params object[] objects);

}
