/// <summary>
/// Holds one skill's charge-use state, filled from a combo's skill values with charges starting
/// full.
/// </summary>
public class ConsumeSkillData {
    public float m_consumeValue = 1;
    public float m_recoverySpeed;
    public float m_recoveryValue;
    public int m_totalConsumeTime = 0;
    public int m_currentConsumeTime = 0;
    public int m_weaponType = -1;
    public int m_weaponSet = -1;
    public string m_skillKey;
    public string m_uiButtonRoot;
    public string m_uiButtonConver;
    public string m_energyBtn;
    public EvalueVector2 m_consumenVector2 = new EvalueVector2(0, 0);

    public ConsumeSkillData(CCombo combo, int weaponType, int weaponSet, string skillKey) {
        // With a null combo the field defaults remain, such as a cost of 1, zero charges and
        // weapon indexes of -1.
        if (combo != null) {
            m_consumeValue = combo.m_skill.m_consumeValue;
            // Refills one use over the cooldown's frame count; a cost of 10, a 2-second cooldown
            // and 30 FPS give 10/60, about 0.167 per frame.
            m_recoverySpeed = m_consumeValue / (combo.m_skill.m_coolDownTime * GameRoot.ms_gameFPS);

            // The cast truncates, so a total of 100 at a cost of 30 gives 3 uses.
            m_totalConsumeTime = (int)(combo.m_skill.m_consumeTotalValue / combo.m_skill.m_consumeValue);
            m_currentConsumeTime = m_totalConsumeTime;
            m_weaponType = weaponType;
            m_weaponSet = weaponSet;
            m_skillKey = skillKey;
        }
    }
}
