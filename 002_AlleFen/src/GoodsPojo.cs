using soldaNia.mProject.gameServer.protos;

/// <summary>
/// One goods slot of a merchant: the item on sale, how many, and its idx in the merchant's list.
/// </summary>
public class GoodsPojo
{
	public int Idx;
	public int Count;
	public ItemBase Item;

	public GoodsPojo(Sm_Goods goods)
	{
		Idx = goods.idx;
		Count = goods.count;
		Item = new ItemBase(goods.itemTemplateId);
	}
}
