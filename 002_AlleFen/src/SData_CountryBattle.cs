using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class SData_CountryBattle
{
}
