using System;
using System.Collections;
using System.Text;
using UnityEngine;

/// <summary>
/// Game-side helpers shared by the windows: text forms of times and attributes, sprite names by
/// quality or class, the common prompts (resource short, VIP too low, bag full) and item tips.
/// </summary>
public static class GameCommon
{
	/// <summary>
	/// Lieutenant slots are numbered from this value on a hero (slot index + firstLieutenantNumber),
	/// after the equipment types 1 to 6 (SData_HeroTeam keeps the types above 6 as lieutenants).
	/// </summary>
	public const int firstLieutenantNumber = 7;

	#region Time

	/// <summary>
	/// Seconds as "hh:mm:ss", hours not capped at 24: 3725 gives "01:02:05". Negative gives zero.
	/// </summary>
	public static string GetTimeFormat (long seconds)
	{
		if (seconds < 0) {
			seconds = 0;
		}
		return string.Format ("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
	}

	/// <summary>
	/// Seconds as "m:ss": 75 gives "1:15", 0 gives "0:00".
	/// </summary>
	public static string GetMiniteTimeFormat (long seconds)
	{
		if (seconds < 0) {
			seconds = 0;
		}
		return string.Format ("{0}:{1:D2}", seconds / 60, seconds % 60);
	}

	/// <summary>
	/// Seconds as "mm:ss": 75 gives "01:15".
	/// </summary>
	public static string GetMSTime (long seconds)
	{
		if (seconds < 0) {
			seconds = 0;
		}
		return string.Format ("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
	}

	/// <summary>
	/// The clock time of a moment, "HH:mm".
	/// </summary>
	public static string GetHourTimeFormat (DateTime time)
	{
		return time.ToString ("HH:mm");
	}

	/// <summary>
	/// A mail's send time, "yyyy-MM-dd HH:mm".
	/// </summary>
	public static string GetSendTimeFormat (DateTime time)
	{
		return time.ToString ("yyyy-MM-dd HH:mm");
	}

	/// <summary>
	/// Time left of an activity: "2d 03:04:05" with days, "03:04:05" without.
	/// </summary>
	public static string GetActivityRemainTime (TimeSpan span)
	{
		if (span.Ticks < 0) {
			span = TimeSpan.Zero;
		}
		string clock = string.Format ("{0:D2}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds);
		return span.Days > 0 ? span.Days + "d " + clock : clock;
	}

	#endregion

	#region Attributes

	public static string GetAttrName (int attrId)
	{
		QH_Data_HeroAttrType data = TableManager.Instance.TableHeroAttrType.GetElement (attrId);
		return data == null ? string.Empty : LanguageManager.GetValue (data.LanguageKey);
	}

	/// <summary>
	/// A ratio attribute (NumberScale above 1) shows as a percentage: 1500 at scale 10000 gives
	/// "15%". Other attributes show the number itself.
	/// </summary>
	public static string GetAttrValueStr (int attrId, int value)
	{
		QH_Data_HeroAttrType data = TableManager.Instance.TableHeroAttrType.GetElement (attrId);
		if (data != null && data.NumberScale > 1) {
			return ((float)value * 100f / data.NumberScale).ToString ("0.##") + "%";
		}
		return value.ToString ();
	}

	public static string GetAttrValueStr (Int2 attr)
	{
		return GetAttrValueStr (attr.field1, attr.field2);
	}

	#endregion

	#region Sprites

	/// <summary>
	/// Item frame by quality; 0 or less is the empty frame.
	/// </summary>
	public static string GetQualitySprite (int quality)
	{
		return quality <= 0 ? "com_Gezi_001_Kong" : "com_GeZi_" + (100 + quality);
	}

	public static string GetQualitySprite42 (int quality)
	{
		return quality <= 0 ? "com_Gezi_042_Kong" : "com_GeZi_42_" + quality;
	}

	public static string GetFragmentQualitySprite (int quality)
	{
		return GetQualitySprite (quality) + "_SuiPian";
	}

	public static string GetEquipQualityFlagSprite (int quality)
	{
		return "com_Flag_" + quality;
	}

	public static string GetHeroForm (int classLevel)
	{
		return "com_HeroForm_" + classLevel;
	}

	public static string GetHeroCardForm (int classLevel)
	{
		return "com_HeroCard_" + classLevel;
	}

	public static string GetHeroSkillForm (int classLevel)
	{
		return "com_SkillForm_" + classLevel;
	}

	public static string GetQualityEffect (int classLevel)
	{
		return "Effect/UI/HeroQuality_" + classLevel;
	}

	public static string GetYokeEffect (int yokeCount)
	{
		return "Effect/UI/HeroYoke_" + yokeCount;
	}

	public static string GetHeroTypeIcon (QH_Data_HeroBase data)
	{
		return data == null ? string.Empty : "com_HeroType_" + data.Type;
	}

	public static string GetHeroTypeIcon (SData_Hero hero)
	{
		return hero == null ? string.Empty : GetHeroTypeIcon (TableManager.Instance.TableHeroBase.GetElement (hero.tableID));
	}

	/// <summary>
	/// Country icons are indexed from 0 (country value - 1).
	/// </summary>
	public static string GetHeroCountryIcon (int index)
	{
		return "com_Country_" + index;
	}

	public static string GetPlayerHeadById (int headId)
	{
		return "Head" + headId.ToString ("D4");
	}

	public static string GerPlayerHead ()
	{
		return GetPlayerHeadById (DataManager.Instance.data_player.headId);
	}

	/// <summary>
	/// The icon of a resource id ("money", "vipmoney" ...), or string.Empty for ids that are
	/// items, which have their own icons.
	/// </summary>
	public static string GetNoFormIconName (int resourceId)
	{
		if (resourceId <= (int)RESOURCE_TYPE.NONE || !Enum.IsDefined (typeof(RESOURCE_TYPE), resourceId)) {
			return string.Empty;
		}
		RESOURCE_TYPE type = (RESOURCE_TYPE)resourceId;
		if (type == RESOURCE_TYPE.COUNT || type == RESOURCE_TYPE.Max) {
			return string.Empty;
		}
		return "icon_" + type.ToString ().ToLower ();
	}

	public static string GetNoFormIconName (RESOURCE_TYPE type)
	{
		return GetNoFormIconName ((int)type);
	}

	#endregion

	#region Names

	public static string GetCountryName (CountryType country)
	{
		return LanguageManager.GetValue ("Common.Country_" + country.ToString ());
	}

	public static string GetCountryName (int country)
	{
		return GetCountryName ((CountryType)country);
	}

	public static string GetLeaguePosition (int position)
	{
		return LanguageManager.GetValue ("Consortia.Position_" + position);
	}

	public static string GetLieutenantLanguage (int profession)
	{
		return LanguageManager.GetValue ("Hero.Helper_Profession_" + profession);
	}

	/// <summary>
	/// Every shielded word of the shield table found in text is replaced by as many mask chars.
	/// </summary>
	public static string ChangeShieldLanguage (string text, char mask)
	{
		if (string.IsNullOrEmpty (text)) {
			return text;
		}
		StringBuilder sb = new StringBuilder (text);
		AlleFen.QHDictionary<int, QH_Data_ShieldLanguage> words = TableManager.Instance.TableShieldLanguage.Datas ();
		for (int i = 0; i < words.keyList.Count; i++) {
			string word = words [words.keyList [i]].Chinese;
			if (string.IsNullOrEmpty (word)) {
				continue;
			}
			sb.Replace (word, new string (mask, word.Length));
		}
		return sb.ToString ();
	}

	#endregion

	#region Rules

	/// <summary>
	/// Stars of a finished fight: a loss gives 0; a win 3 with no dead hero, 2 with one, 1 with more.
	/// </summary>
	public static int CaculateStarLevel (int dieCount, bool win)
	{
		if (!win) {
			return 0;
		}
		if (dieCount <= 0) {
			return 3;
		}
		return dieCount == 1 ? 2 : 1;
	}

	/// <summary>
	/// Heroes best first: class level, then level, then fight power, all high to low, then by
	/// table id low to high.
	/// </summary>
	public static int BarrackCompareSort (SData_Hero a, SData_Hero b)
	{
		if (a.classLevel != b.classLevel) {
			return b.classLevel.CompareTo (a.classLevel);
		}
		if (a.level != b.level) {
			return b.level.CompareTo (a.level);
		}
		if (a.fightPower != b.fightPower) {
			return b.fightPower.CompareTo (a.fightPower);
		}
		return a.tableID.CompareTo (b.tableID);
	}

	/// <summary>
	/// The hero wearing the item, or -1.
	/// </summary>
	public static int GetEquipHeroId (ItemBase item)
	{
		SpecialItem special = item as SpecialItem;
		return special == null ? -1 : special.GetEquipHeroId ();
	}

	/// <summary>
	/// False, with the bag-full window opened, when the bag has no free cell.
	/// </summary>
	public static bool IsItemBagCellEnough ()
	{
		if (DataManager.Instance.data_itemBag.IsFull ()) {
			UIManager.Instance.OpenUIWindow (UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Whether the stage is reached: at or below the next stage to fight of the normal or the
	/// elite campaign (stage ids ascend along each campaign).
	/// </summary>
	public static bool IsOpenStage (int stageId)
	{
		return stageId <= QHUICtrl_Pve.Instance.WillOpenStageId (HardType.CommonLevel)
		|| stageId <= QHUICtrl_Pve.Instance.WillOpenStageId (HardType.EliteLevel);
	}

	/// <summary>
	/// Whether the function named key (its Name in the function-open table) is open at the
	/// player's level; a name the table does not list is open.
	/// </summary>
	public static bool ActivityOpenLimit (string key)
	{
		AlleFen.QHDictionary<int, QH_Data_FunctionOpenList> table = TableManager.Instance.TableFunctionOpenList.Datas ();
		for (int i = 0; i < table.keyList.Count; i++) {
			QH_Data_FunctionOpenList row = table [table.keyList [i]];
			if (row.Name == key) {
				return DataManager.Instance.data_player.level >= row.Level;
			}
		}
		return true;
	}

	/// <summary>
	/// Price of a goods entry of a market: the goods table row of the market (businessmanId) lists
	/// its goods as (item id, count, price); the entry for this item and count gives the price.
	/// </summary>
	public static int GetMysterMarketPrice (int businessmanId, int goodsId, int count)
	{
		QH_Data_PVPMarketGoods goods = TableManager.Instance.TablePVPMarketGoods.GetElement (businessmanId);
		if (goods == null) {
			return 0;
		}
		for (int i = 0; i < goods.FixedDrop.Count; i++) {
			if (goods.FixedDrop [i].field1 == goodsId && goods.FixedDrop [i].field2 == count) {
				return goods.FixedDrop [i].field3;
			}
		}
		for (int i = 0; i < goods.Drop.Count; i++) {
			if (goods.Drop [i].field1 == goodsId && goods.Drop [i].field2 == count) {
				return goods.Drop [i].field3;
			}
		}
		return 0;
	}

	public static int GetPvpMarketPrice (int businessmanId, int goodsId, int count)
	{
		return GetMysterMarketPrice (businessmanId, goodsId, count);
	}

	#endregion

	#region Prompts

	public static void PushPromptResourceNotEnough (int resourceType)
	{
		PushPromptResourceNotEnough ((RESOURCE_TYPE)resourceType);
	}

	/// <summary>
	/// Short of premium currency: the recharge offer. Short of money: its prompt. Short of stamina: the buy window.
	/// Anything else: a prompt naming the resource.
	/// </summary>
	public static void PushPromptResourceNotEnough (RESOURCE_TYPE type)
	{
		switch (type) {
		case RESOURCE_TYPE.VIPMONEY:
			PushPromptRecharge (string.Format (LanguageManager.GetValue ("Common.Recharge_NoGold"), DataManager.Instance.data_player.vipLevel));
			break;
		case RESOURCE_TYPE.MONEY:
			PushPromptMoneyBuy ();
			break;
		case RESOURCE_TYPE.STAMINA:
			PushPromptEnergyBuy ();
			break;
		default:
			UIManager.Instance.PushPrompt (string.Format (LanguageManager.GetValue ("Common.Notice_Err04"), LanguageManager.GetValue ("Common.Resource_" + type.ToString ())));
			break;
		}
	}

	/// <summary>
	/// Today's buys (restocks, resets, tries) that the VIP level allows are used up: the recharge confirm. The callers'
	/// value is a count of buys or the VIP level that gives more, so the text names none.
	/// </summary>
	public static void PushPromptRechargeVip (int value)
	{
		PushPromptRecharge (LanguageManager.GetValue ("Common.Recharge_NoTimes"));
	}

	public static void RechargeVip_VIPNotEnough (int needVipLevel)
	{
		PushPromptRecharge (string.Format (LanguageManager.GetValue ("Campaign.GameLevel_Notice_VIPOpenFunction"), needVipLevel));
	}

	public static void RechargeVip_NotEnoughTimes (int usedTimes)
	{
		PushPromptRechargeVip (usedTimes);
	}

	/// <summary>
	/// The recharge confirm with the text of what is short; "Recharge" opens the VIP window.
	/// </summary>
	private static void PushPromptRecharge (string text)
	{
		SecondConfirmData.ButtonData recharge = new SecondConfirmData.ButtonData (RESOURCE_TYPE.NONE, LanguageManager.GetValue ("Common.Button_Recharge"), 0, OpenVip);
		SecondConfirmData.ButtonData cancel = new SecondConfirmData.ButtonData (RESOURCE_TYPE.NONE, LanguageManager.GetValue ("Common.Button_Cancel"), 0, null);
		SecondConfirmData data = new SecondConfirmData (LanguageManager.GetValue ("Common.Prompt_Txt"), text, recharge, cancel);
		UIManager.Instance.OpenSecondConfirmWindow (data, SHOW_EFFECT.NONE);
	}

	private static void OpenVip (params object[] args)
	{
		UIManager.Instance.OpenUIWindow (UITYPE.VIP, SHOW_EFFECT.NONE);
	}

	public static void PushPromptEnergyBuy ()
	{
		UIManager.Instance.OpenUIWindow (UITYPE.ENERGY_BUY, SHOW_EFFECT.NONE);
	}

	/// <summary>
	/// The client has no money shop window: short of money, the prompt says so, with the key the
	/// equipment reinforce window names for it.
	/// </summary>
	public static void PushPromptMoneyBuy ()
	{
		UIManager.Instance.PushPrompt (LanguageManager.GetValue ("Common.Notice_EquipEnhance_Err01"));
	}

	/// <summary>
	/// Where to get an item that is short (need, have): the output guide window.
	/// </summary>
	public static void PushOutPutGuide (int itemId, int needNum, int haveNum)
	{
		UIManager.Instance.OpenUIWindow (UITYPE.OUTPUTGUIDE, SHOW_EFFECT.NONE);
	}

	#endregion

	#region Tips

	private static IEnumerator OpenTips (Action<QHUI_Tips> setData)
	{
		UIManager.Instance.OpenUIWindow (UITYPE.TIP, SHOW_EFFECT.NONE);
		yield return null;
		QHUI_Tips tips = UIManager.Instance.GetWindowScript<QHUI_Tips> (UITYPE.TIP);
		if (tips != null) {
			setData (tips);
		}
	}

	public static IEnumerator PushTips (ItemBase item, Vector3 worldPos, Vector2 size)
	{
		return OpenTips (t => t.SetData (item, worldPos, size));
	}

	public static IEnumerator PushTips (RESOURCE_TYPE type, Vector3 worldPos, Vector2 size)
	{
		return OpenTips (t => t.SetData (type, worldPos, size));
	}

	public static IEnumerator PushTips (string title, string desc, Vector3 worldPos, Vector2 size)
	{
		return OpenTips (t => t.SetData (title, desc, worldPos, size));
	}

	public static IEnumerator PushTips (QH_Data_HeroBase hero, Vector3 worldPos, Vector2 size)
	{
		return OpenTips (t => t.SetData (hero, worldPos, size));
	}

	public static IEnumerator PushResourceBarTips (string title, string desc, Vector3 worldPos, Vector2 size)
	{
		return OpenTips (t => t.SetResourceBarData (title, desc, worldPos, size));
	}

	#endregion
}
