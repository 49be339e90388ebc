public class CountryBattle_TeamInfo
{
}
