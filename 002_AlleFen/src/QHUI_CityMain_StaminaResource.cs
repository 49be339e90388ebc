/// <summary>
/// The stamina bar of the main city: shows "current/max", already coloured by the caller.
/// </summary>
public class QHUI_CityMain_StaminaResource : QHUI_CityMain_NormalResource
{
    public void SetData(string text)
    {
        labelResourceNum.text = text;
    }
}
