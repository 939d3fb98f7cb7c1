/*
 * Drives a siege creature that charges an attack over time while the level is in its normal state.
 * Each frame Update adds elapsed time to the stored charge and publishes the charge ratio as an
 * event. When the charge reaches POWERTIME it resets and asks the AI controller to attack, then
 * pauses charging for two seconds until ResetAttackStatus clears the flag.
 */
using zenrelin;
using UnityEngine;

public class TouShiCheAttackCityCreature : Creature
{
    public float POWERTIME = 6f;

    public float m_storePowerTime;

    public float m_progressRatio;

    // 攻击中
    private bool m_isInAttack;

    public void Init(MonsterData brokenData)
    {
        m_creatureData = brokenData;
        CAutoFocusTarget.m_playerTarget.Add(this.gameObject);

        gameObject.layer = LayerMask.NameToLayer("Player");
        gameObject.tag = "Player";

        m_isInAttack = false;
    }

    private void UpdateAttacked()
    {
        if (m_attackedInfoList.Count > 0)
        {
            // Each received hit cuts the stored charge to two thirds, so 3 seconds becomes 2. Only
            // one queued hit is consumed per frame.
            m_storePowerTime = m_storePowerTime * 2f / 3f;

            m_attackedInfoList.Dequeue();

            AddFx("fx_shitouhit_effect", 0.5f, m_currentTrans , new Vector3(0, 0, 3.0f));
        }
    }

    protected void Update()
    {
        if (
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal &&
            !m_isInAttack
            )
        {
            UpdateAttacked();

            m_storePowerTime += Time.deltaTime;
            m_progressRatio = m_storePowerTime / POWERTIME;
            if (m_storePowerTime >= POWERTIME)
            {
                m_storePowerTime = 0f;
                // Without fight logic the charge still resets to zero, but there is no attack and
                // no two-second pause.
                if (m_fightLogic != null)
                {
                    (m_fightLogic as TouShiCheAttackCityAIController).HandleAttackAnimal();

                    m_isInAttack = true;
                    // Invoke looks the method up by its name string, so renaming ResetAttackStatus
                    // would silently stop the flag from ever clearing.
                    Invoke("ResetAttackStatus", 2f);
                }
            }
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildAttackCityRefreshProgress, this, m_progressRatio);
        }
    }

    private void ResetAttackStatus()
    {
        m_isInAttack = false;
    }
}
