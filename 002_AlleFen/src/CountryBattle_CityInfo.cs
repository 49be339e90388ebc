/// <summary>
/// One city of the country-battle map: its owner and state.
/// </summary>
public class CountryBattle_CityInfo
{
	public int id;
	public CountryType country;
	public CityState mState = CityState.Normal;
}
