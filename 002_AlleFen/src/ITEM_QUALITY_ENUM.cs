/// <summary>
/// Item quality ranks from WHITE at 1 up to ORANGE at 5.
/// </summary>
public enum ITEM_QUALITY_ENUM
{
    WHITE = 1,
    GREEN = 2,
    BLUE = 3,
    PURPLE = 4,
    ORANGE = 5,
}
