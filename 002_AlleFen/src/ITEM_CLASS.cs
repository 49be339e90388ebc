/// <summary>
/// Item class values; only the holy light class is named, as 9.
/// </summary>
public enum ITEM_CLASS
{
    ITEM_CLASS_HOLY_LIGHT = 9,
}
