/*
 * Sets up a card creature fighting in PVP: Start links the controller to its creature and disables
 * root motion, and SetTeam assigns its layer and camp. InitTarget aims a card on the self team at
 * the first monster target, or at the first player target in any other case.
 */
using UnityEngine;
public class PVPCardAIController : CardAIController {



    public override void Init()
    {
        base.Init();
    }

    void Start ()
    {
        m_isPVP = true;
        m_creature = transform.GetComponent<Creature>();
        m_creature.m_fightLogic = this;
        transform.GetComponent<Animator>().applyRootMotion = false;
        base.Start();
    }
    public void SetTeam(PVPTeam team)
    {
        m_PVPTeamID = team;
        if (team == PVPTeam.self)
        {
            WindowRoot.SetLayer(gameObject, LayerMask.NameToLayer("Player"));
            m_mineCampType = FightLogic.EnumCampType.ECT_Player;
        }
        else
        {
            WindowRoot.SetLayer(gameObject, LayerMask.NameToLayer("Enemy"));
            m_mineCampType = FightLogic.EnumCampType.ECT_Enemy;
        }
    }
    protected override void InitTarget()
    {
        // A self-team card falls through to the player list when no monster target exists.
        if (m_PVPTeamID == PVPTeam.self && CAutoFocusTarget.m_monsterTarget.GetTargetList().Count > 0)
        {
            m_targetGB = m_castTarget = CAutoFocusTarget.m_monsterTarget.GetTargetList()[0];
            m_targetCreature = m_castTargetCreature = m_castTarget.GetComponent<Creature>();
            m_targetTrans = m_targetGB.transform;
            return;
        }
        // With both lists empty, the previous targets are kept unchanged.
        if (CAutoFocusTarget.m_playerTarget.GetTargetList().Count > 0)
        {
            m_targetGB = m_castTarget = CAutoFocusTarget.m_playerTarget.GetTargetList()[0];
            m_targetCreature = m_castTargetCreature = m_castTarget.GetComponent<Creature>();
            m_targetTrans = m_targetGB.transform;
        }
    }
}
