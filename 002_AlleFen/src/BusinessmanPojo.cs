using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// One merchant of the market as the last sync gave it; goods are keyed by their idx.
/// </summary>
public class BusinessmanPojo
{
	public int Id;
	public int RestockCountToday;
	public int NextRestoreNatureHour;
	public int NextRestoreNatureMinute;
	public QHDictionary<int, GoodsPojo> GoodsDics = new QHDictionary<int, GoodsPojo>();

	public BusinessmanPojo(Sm_Businessman businessman)
	{
		Id = businessman.businessmanId;
		RestockCountToday = businessman.restockCountToday;
		NextRestoreNatureHour = businessman.nextRestoreNatureHour;
		NextRestoreNatureMinute = businessman.nextRestoreNatureMinute;
		for (int i = 0; i < businessman.goods.Count; i++)
		{
			GoodsDics[businessman.goods[i].idx] = new GoodsPojo(businessman.goods[i]);
		}
	}
}
