public class CountryBattle_CityInfo
{
}
