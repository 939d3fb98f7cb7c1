/// <summary>
/// Reads a float constant by ID from the ResConstantList table through the ResourceSys game system,
/// returning 0 when there is no entry. The EnumConstants overload passes the enum's int value as
/// the ID.
/// </summary>
public class ConstantsData
{
    static public float GetValue(EnumConstants ec)
    {
        zenrelin.Constant constants = (zenrelin.Constant)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResConstantList>((int)ec);

        if (constants == null)
        {
            return 0;
        }

        return constants.value;
    }

    static public float GetValue(int id)
    {
        zenrelin.Constant constants = (zenrelin.Constant)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResConstantList>(id);

        if (constants == null)
        {
            return 0;
        }

        return constants.value;
    }
}
