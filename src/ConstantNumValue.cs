/// <summary>
/// Exposes pre-built EvalueInit, EvalueFloat and EvalueDouble instances holding fixed numbers. They
/// are created once, when the class is first used, and every caller shares them.
/// </summary>
public class ConstantNumValue
{
    /// <summary>
    /// readonly fixes only the reference. m_value on an EvalueInit is settable, as AttrData shows,
    /// so assigning Int0.m_value would change the number that every user of Int0 sees.
    /// </summary>
    static public readonly EvalueInit Int0 = new EvalueInit(0);
    static public readonly EvalueInit Int1 = new EvalueInit(1);
    static public readonly EvalueInit Int2 = new EvalueInit(2);
    static public readonly EvalueInit Int95 = new EvalueInit(95);
    static public readonly EvalueInit Int100 = new EvalueInit(100);
    static public readonly EvalueInit Int101 = new EvalueInit(101);
    static public readonly EvalueInit Int106 = new EvalueInit(106);
    static public readonly EvalueFloat Float0_001 = new EvalueFloat(0.001f);
    static public readonly EvalueFloat Float0_01 = new EvalueFloat(0.01f);
    static public readonly EvalueFloat Float0_5 = new EvalueFloat(0.5f);
    static public readonly EvalueFloat Float0_9 = new EvalueFloat(0.9f);
    static public readonly EvalueFloat Float0 = new EvalueFloat(0f);
    static public readonly EvalueFloat Float1 = new EvalueFloat(1f);
    static public readonly EvalueFloat Float1_1 = new EvalueFloat(1.1f);
    static public readonly EvalueFloat Float2 = new EvalueFloat(2f);
    static public readonly EvalueFloat Float6 = new EvalueFloat(6f);
    static public readonly EvalueFloat Float100 = new EvalueFloat(100f);
    static public readonly EvalueFloat Float1000 = new EvalueFloat(1000f);
    static public readonly EvalueDouble Double0 = new EvalueDouble(0);
}
