// Files that do not import zenrelin name it too (PortraitSys).
global using EnumItemType = zenrelin.EnumItemType;

namespace zenrelin
{
  /// <summary>
  /// Item numbers the code names: item kinds of the item table (ResItem.type, as EIT_Title and SKILL_ITEM are
  /// compared) and item ids (Exp is the id of the experience item, which DropItem shows as experience).
  /// </summary>
  public static class EnumItemType
  {
    /// <summary>The experience item (id 100040).</summary>
    public const int Exp = 100040;

    /// <summary>Items that open the price-bag window when got (kind 11).</summary>
    public const int EIT_Title = 11;

    /// <summary>Pet skill books.</summary>
    public const int SKILL_ITEM = 15;
  }
}
