/*
 * Owns a pet's four fight states and routes the controller's per-frame Update and server messages
 * to whichever state is current. Init must run before any state change, because states are fetched
 * from the list by fixed index. Each Update first checks for forced following of the master or a
 * forced return to Idle, and only then lets the current state act.
 */
using System.Collections.Generic;

public class PetStateMachine : BaseStateMachie {
    private BaseFightState m_curState;
    private FightStateType m_curStateType;
    public PetController m_petController;

    /// <summary>
    /// Indexes 0 to 3 follow the order in RegisterAIState and the cases in GetStateByType; changing
    /// one requires changing the other.
    /// </summary>
    private List<BaseFightState> m_stateList = new List<BaseFightState>();

    public PetStateMachine(PetController petController) {
        m_petController = petController;
    }

    public void Notify(StateMessage msg, params object[] objects) {
        if (m_curState != null) {
            m_curState.OnReceive(msg, objects);
        }
    }

    public void Update() {
        if (m_petController != null) {
            if (m_curStateType != FightStateType.MoveToTarget && m_petController.IsFarFromMaster() &&
                m_petController.CanMove() && m_petController.CheckNeedFollowMaster()) {
                // When following is forced, the current state's Update is skipped for this frame.
                // The true argument selects follow-master mode in PetMoveToTargetState.
                ChangeStateByType(FightStateType.MoveToTarget, m_petController.m_petCreature.m_masterGB, true);
                return;
            }

            // An illegal master forces Idle from any other state before the state's own Update can
            // run.
            if (m_curStateType != FightStateType.Idle && !m_petController.CheckMasterLegal()) {
                ChangeStateByType(FightStateType.Idle);
                return;
            }

            if (m_curState != null) {
                m_curState.Update();
            }
        }
    }

    public void Init() {
        RegisterAIState();
    }

    public void RegisterAIState() {
        m_stateList.Clear();
        m_stateList.Add(new PetIdleState(this));
        m_stateList.Add(new PetSkillState(this));
        m_stateList.Add(new PetMoveToTargetState(this));
        m_stateList.Add(new PetMoveToPosState(this));
    }

    public BaseFightState GetStateByType(FightStateType type) {
        BaseFightState state = null;
        switch (type) {
            case FightStateType.Idle: {
                state = m_stateList[0];
                break;
            }
            case FightStateType.Skill: {
                state = m_stateList[1];
                break;
            }
            case FightStateType.MoveToTarget: {
                state = m_stateList[2];
                break;
            }
            case FightStateType.MoveToPos: {
                state = m_stateList[3];
                break;
            }
        }

        // Returns null for any type outside the four cases.
        return state;
    }

    public void ChangeStateByType(FightStateType type, params object[] objects) {
        // A request for the current type is ignored along with its arguments, so a running state
        // gets new data through Notify rather than a fresh Enter.
        if (m_curStateType != type) {
            if (m_curState != null) {
                m_curState.Leave();
            }

            m_curStateType = type;
            m_curState = GetStateByType(type);
            m_curState.Enter(objects);
        }
    }

    public void ModifyPetPos() {
        ChangeStateByType(FightStateType.Idle);
        if (m_petController != null && m_petController.m_petCreature.m_masterGB != null) {
            m_petController.transform.position = m_petController.m_petCreature.m_masterGB.transform.position;
        }
    }
}
