using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Market state between the server and QHUI_Market: the merchants of the last sync and the flags
/// the window polls in Update.
/// </summary>
public class QHUICtrl_Market
{
	private static QHUICtrl_Market _instance = null;
	public static QHUICtrl_Market Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new QHUICtrl_Market();
			}
			return _instance;
		}
	}

	public bool IsNeedRequest = true;
	public bool IsNeedRefresh;
	public bool IsNonSysnRefresh;
	public bool isHaveNewItem;

	private QHDictionary<int, BusinessmanPojo> idToBsman = new QHDictionary<int, BusinessmanPojo>();
	private Dictionary<int, Sm_Businessman> idToSmBsman = new Dictionary<int, Sm_Businessman>();

	public QHDictionary<int, BusinessmanPojo> GetIdToBsman()
	{
		return idToBsman;
	}

	/// <summary>
	/// The smallest merchant id, or 0 before the first sync.
	/// </summary>
	public int FirstBsmanId
	{
		get
		{
			int first = 0;
			for (int i = 0; i < idToBsman.keyList.Count; i++)
			{
				if (i == 0 || idToBsman.keyList[i] < first)
				{
					first = idToBsman.keyList[i];
				}
			}
			return first;
		}
	}

	public void SysnAll()
	{
		NCM_Market msg = new NCM_Market();
		msg.msg.action = Cm_Market.Action.SYNC_ALL;
		GameClient.Instance.SendMessage(msg);
	}

	public void OnBuy(int bsmanId, int goodsOrder)
	{
		Sm_Businessman businessman;
		if (!idToSmBsman.TryGetValue(bsmanId, out businessman))
		{
			return;
		}
		for (int i = 0; i < businessman.goods.Count; i++)
		{
			if (businessman.goods[i].idx == goodsOrder)
			{
				NCM_Market msg = new NCM_Market();
				msg.msg.action = Cm_Market.Action.BUY;
				msg.msg.businessmanId = bsmanId;
				msg.msg.goods = businessman.goods[i];
				GameClient.Instance.SendMessage(msg);
				return;
			}
		}
	}

	public void OnRestock(int bsmanId)
	{
		NCM_Market msg = new NCM_Market();
		msg.msg.action = Cm_Market.Action.RESTOCK;
		msg.msg.businessmanId = bsmanId;
		GameClient.Instance.SendMessage(msg);
	}

	/// <summary>
	/// A full sync replaces every merchant; a buy or restock reply replaces only the merchants it
	/// carries. The two "need sync" notices mark the data stale for the next opening.
	/// </summary>
	public void OnSMMsg(GTCPMessage message)
	{
		NSMMarket msg = message as NSMMarket;
		if (msg == null || msg.msg.resultCode != 0)
		{
			return;
		}
		switch (msg.msg.action)
		{
			case Sm_Market.Action.RSEP_SYNC_ALL:
				idToBsman.Clear();
				idToSmBsman.Clear();
				SetBusinessmen(msg.msg.businessman);
				IsNeedRequest = false;
				IsNeedRefresh = true;
				break;
			case Sm_Market.Action.RSEP_BUY:
				SetBusinessmen(msg.msg.businessman);
				IsNonSysnRefresh = true;
				break;
			case Sm_Market.Action.RSEP_RESTOCK:
				SetBusinessmen(msg.msg.businessman);
				IsNeedRefresh = true;
				break;
			case Sm_Market.Action.RSEP_BASE_DATA_CHANGE_NEED_SYNC:
				IsNeedRequest = true;
				break;
			case Sm_Market.Action.RSEP_ITEM_CHANGED_NEED_SYNC:
				IsNeedRequest = true;
				isHaveNewItem = true;
				break;
		}
	}

	private void SetBusinessmen(List<Sm_Businessman> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			idToSmBsman[list[i].businessmanId] = list[i];
			idToBsman[list[i].businessmanId] = new BusinessmanPojo(list[i]);
		}
	}
}
