using System;

/// <summary>
/// Marks an enum as the key of a regulation table: Count entries, one per value from 0, each an
/// instance of ItemType.
/// </summary>
[AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
public class RegulationsAttribute : Attribute
{
    public int Count { get; private set; }

    public Type ItemType { get; private set; }

    public RegulationsAttribute(int count, Type itemType)
    {
        Count = count;
        ItemType = itemType;
    }
}
