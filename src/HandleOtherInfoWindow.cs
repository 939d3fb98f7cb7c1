using zenrelin;

/// <summary>
/// Helpers of the window showing another player's details.
/// </summary>
public class HandleOtherInfoWindow : WindowRoot
{
    /// <summary>
    /// The equipment-suit bonus of another player, from the equipment in their details.
    /// </summary>
    public static ResEquipSuitBuff GetSuitByPlayerDetail(tortador.DetailInfo info)
    {
        if (info == null)
        {
            return new ResEquipSuitBuff();
        }
        return EquipSys.Instance.GetElsePlayerEquipSuitBuffItem(info);
    }
}
