/// <summary>
/// Resource type codes; VIP_MONEY carries the explicit value 2.
/// </summary>
public enum RES_TYPE
{
    VIP_MONEY = 2,
}
