/// <summary>
/// Equipment type codes; EQUIP_TYPE_ANTIQUE carries the value 5.
/// </summary>
public enum EquipType
{
    EQUIP_TYPE_ANTIQUE = 5,
}
