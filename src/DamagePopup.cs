/*
 * Carries the data for one floating combat number. Damage and hit flags are set through Init,
 * while text, position, start time and follow target are filled in directly by callers. The
 * constructor with arguments only forwards to Init, so both ways of building an instance leave the
 * same state.
 */
using UnityEngine;

public  class DamagePopup
{
    public string mShowText;               //显示文本
    public Vector3 mHitPos = Vector3.zero; //飘字位置
    public float mStartTime;               //出现时间
    public Transform mTrans;               //跟随目标

    public int mDamage;
    public bool mIsCrit;
    public bool mIsMonster; //判断是地方英雄还是生物．

    public bool mIsParry; //招架
    /// <summary>
    /// An int rather than a flag; Init copies the isImmune argument into it unchanged.
    /// </summary>
    public int misImmune;	//免伤
    public bool mIsCollapse; //击倒标志
    
    public bool mIsCardCreature;//卡牌?

    /// <summary>
    /// 秒加血效果使用
    /// </summary>
    public bool m_addBlood = false;

    public int damageType;
    public bool m_isCallEnemy;
    public bool m_isRTPVP;//是不玩家被攻击

    public Creature m_attacker;
    public bool m_isResurrectBuff;//是否被Buff复活
    public bool m_isBackAttack;

    public DamagePopup()
    {
        
    }

    public DamagePopup(int damage,bool isCrit,bool isMonster,bool isCollapse,bool isParry,int isImmune, bool isCardCreature,bool addBlood = false,bool isCallEnemy = false,Creature attacker = null,bool isRTPvp = false,bool isResurrectBuff=false)
    {
        Init(damage,isCrit,isMonster,isCollapse,isParry,isImmune,isCardCreature,addBlood,isCallEnemy,attacker,isRTPvp, isResurrectBuff);
    }

    /// <summary>
    /// Overwrites only the hit fields, so mShowText, mHitPos, mStartTime, mTrans, damageType and
    /// m_isBackAttack keep whatever an earlier use left in them.
    /// </summary>
    public void Init(int damage, bool isCrit, bool isMonster, bool isCollapse, bool isParry, int isImmune,bool isCardCreature, bool addBlood = false,bool isCallEnemy = false,Creature attacker = null, bool isRTPvp = false,bool isResurrectBuff=false)
    {
        mDamage = damage;
        mIsCrit = isCrit;
        mIsMonster = isMonster;
        mIsParry = isParry;
        misImmune = isImmune;
        mIsCollapse = isCollapse;
        mIsCardCreature = isCardCreature;
        m_addBlood = addBlood;
        m_isCallEnemy = isCallEnemy;
        m_attacker=attacker;
        m_isRTPVP = isRTPvp;
        m_isResurrectBuff = isResurrectBuff;
    }
}
