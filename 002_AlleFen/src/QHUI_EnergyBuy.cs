using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// 购买体力界面 (UITYPE.ENERGY_BUY): one buy of stamina for vip money. The price (by the buys done
/// today), the stamina a buy gives and the buys a day (by vip level) are PVEConfig rows; the server's
/// energy rule reply carries the buys done, its resource update the stamina.
/// </summary>
public class QHUI_EnergyBuy : UIBase
{
	public UILabel labelTitle;
	public UILabel labelDesc;
	public UILabel labelTimes;

	private int price;
	private int timesLeft;

	public override void OnStart()
	{
		base.OnStart();
		Refresh();
	}

	public override void OnEnable()
	{
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_ENERGY_RULE, OnReceiveEnergyRule);
	}

	public override void OnDisable()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_ENERGY_RULE, OnReceiveEnergyRule);
	}

	public override void Refresh()
	{
		int hasBuyTimes = DataManager.Instance.data_EnergyRule.DailyHasBuyTimes;
		List<int> canBuyTimesInVip = ConfigLoaderUtils.Parse<List<int>, int>(TableManager.Instance.TablePVEConfig, PveConfigConstants.ENERGY_CAN_BUY_TIMES);
		List<int> prices = ConfigLoaderUtils.Parse<List<int>, int>(TableManager.Instance.TablePVEConfig, PveConfigConstants.ENERGY_BUY_CONSUME);
		int stamina = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TablePVEConfig, PveConfigConstants.ENERGY_BUY_ADD);
		// Levels and buys past the lists' ends use their last entries.
		int totalBuyTimes = canBuyTimesInVip[System.Math.Min(DataManager.Instance.data_player.vipLevel, canBuyTimesInVip.Count - 1)];
		price = prices[System.Math.Min(hasBuyTimes, prices.Count - 1)];
		timesLeft = totalBuyTimes - hasBuyTimes;

		labelTitle.text = LanguageManager.GetValue("EnergyBuy.Title");
		labelDesc.text = string.Format(LanguageManager.GetValue("EnergyBuy.Desc"), price, stamina);
		labelTimes.text = string.Format(LanguageManager.GetValue("EnergyBuy.Times"), timesLeft, totalBuyTimes);
	}

	public void OnClickBuy()
	{
		if (timesLeft <= 0)
		{
			GameCommon.PushPromptRechargeVip(DataManager.Instance.data_player.vipLevel);
			return;
		}
		if (DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.VIPMONEY) < price)
		{
			GameCommon.PushPromptResourceNotEnough(RESOURCE_TYPE.VIPMONEY);
			return;
		}
		NCMEnergyRule msg = new NCMEnergyRule();
		msg.msg.action = Cm_EnergyRule.Action.BUY;
		GameClient.Instance.SendMessage(msg);
	}

	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.ENERGY_BUY);
	}

	private void OnReceiveEnergyRule(GTCPMessage msg)
	{
		Refresh();
	}
}
