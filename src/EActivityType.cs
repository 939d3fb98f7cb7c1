/// <summary> Activity kind used as the key of its VIP bonus (VipActivityAward); numbers follow ActivityType. </summary>
public enum EActivityType
{
    Mul_Expedition = 8
}
