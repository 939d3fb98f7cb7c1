/// <summary> How a skill consumes its charge. </summary>
public enum ConsumeSKillConditionType
{
    Consume_ChargeTouch = 1
}
