using System.Collections.Generic;

/// <summary>
/// The items of a league boss chest. ConsortiaBossBonus rows 1.. are the weekly rank bonuses; a
/// chest's row is bossLevelId * 100 + chest index + 1.
/// </summary>
public static class LeagueBossBonusUtil
{
	public static QHUI_LeagueBoss_Reward.ItemIdAndCount[] GetLeagueBossBonus(int bossLevelId, int index)
	{
		QH_Data_ConsortiaBossBonus data = TableManager.Instance.TableConsortiaBossBonus.GetElement(bossLevelId * 100 + index + 1);
		if (data == null)
			return new QHUI_LeagueBoss_Reward.ItemIdAndCount[0];
		List<Int2> awards = data.Awards;
		QHUI_LeagueBoss_Reward.ItemIdAndCount[] items = new QHUI_LeagueBoss_Reward.ItemIdAndCount[awards.Count];
		for (int i = 0; i < awards.Count; i++)
		{
			items[i].id = awards[i].field1;
			items[i].count = awards[i].field2;
		}
		return items;
	}
}
