/// <summary>
/// Resource type ids; OfficialWorthPoint carries the value 105.
/// </summary>
public enum EnumResType
{
    OfficialWorthPoint = 105,
}
