/*
 * Fills a country-war reward window with item icons read from a config table. OnStart sets the
 * localized labels, wires the close and claim buttons, then calls UpdatePanel, which picks one of
 * two panels from the war state held by QHUICtr_CountryWar. During preparation or battle, both the
 * win and the loss rewards are previewed. Once the war is over and the reward is not yet claimed,
 * only the reward that matches the battle result is listed. Each reward entry becomes a copy of
 * copyItem, and clicking it opens an item tip through OpenTips.
 */
using System;
using UnityEngine;

public class QHUI_CountryReward : UIBase
{
	#region 适配表

	/// <summary>
	/// Row keys looked up in the KingdomsWarConfig table; that row's Config string holds the reward
	/// list for a win, and the next key holds the list for a loss.
	/// </summary>
	private const int winCountryReward = 10;

	private const  int failCountryReward = 11;


	#endregion		

	//关闭按钮
	public GameObject closeButton;
	//提示
	public UILabel tipLable;
	//奖励item 
	public GameObject copyItem;

	//国战奖励面板------------------------------------------------
	public GameObject showRewardPanel;
	//胜利的标签
	public UILabel winLabel;
	//失败的标签
	public UILabel failLabel;
	//胜利奖励的grid
	public UIGrid winGrid;
	//失败奖励的grid
	public UIGrid failGrid;
	//简介
	public UILabel synopsisLabel;
	//国战奖励------------------------------------------------------

	//领取奖励面板--------------------------------------------------
	//领取奖励面板
	public GameObject collarRewardPanel;
	public UIGrid uigrid;

	//领取按钮
	public UILabel receiveLabel;
	public GameObject receiveButton;
	//领取奖励面板--------------------------------------------------

	public override void OnStart ()
	{
		tipLable.text = LanguageManager.GetValue ("CountryWar.Reward_Title");
		receiveLabel.text = LanguageManager.GetValue ("Common.Button_Receive");
		winLabel.text = LanguageManager.GetValue ("CountryWar.Reward_Victory");
		failLabel.text = LanguageManager.GetValue ("CountryWar.Reward_Lost");
		UIEventListener.Get (closeButton).onClick = delegate(GameObject obj) {
			UIManager.Instance.CloseUIWindow (UITYPE.CountryReward);
		};
		// The claim button only sends the request to the server; this window is not changed here.
		UIEventListener.Get (receiveButton).onClick = delegate(GameObject obj) {
			GGameMsgProcess.Instance.RequestCountryReward ();
		};
		UpdatePanel ();
	}

	//初始化界面
	public void UpdatePanel ()
	{
		// The state decides the layout: Battle or Prepare previews both outcomes, and a finished
		// war with iscountryReward false shows the claim panel. Any other case leaves both panels
		// untouched and only logs an error.
		if (QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Battle || QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Prepare) {
			ShowRewardPanel ();
		} else if (QHUICtr_CountryWar.Instacne.iscountryReward == false) {
			ShowcollarRewardPanel ();
		} else {
			Debug.LogError ("Error：  在不是国战中显示了国家奖励！");
		}
	}

	//显示奖励面板
	private void ShowRewardPanel ()
	{
		showRewardPanel.SetActive (true);
		collarRewardPanel.SetActive (false);
		QH_Data_KingdomsWarConfig kingdomWarConfig = TableManager.Instance.KingdomsWarConfig.GetElement (winCountryReward);
		// Config is a comma-separated list of id:count pairs; for example "1001:5,1002:3" yields
		// two item copies, the first built from id 1001 with size 5.
		string[] strs = kingdomWarConfig.Config.Split (',');
		for (int i = 0; i < strs.Length; i++) {
			GameObject go = CreatRewardItem (winGrid.transform);
			string[] iid_num = strs [i].Split (':');
			if (iid_num.Length <= 1) {
				Debug.LogError ("表错了！！！！！！");
			}
			
			QHUI_Item item = go.GetComponentInChildren<QHUI_Item> ();
			// The first field is parsed as the item id passed to ItemBase, and the second is
			// parsed into its size.
			ItemBase itembase = new ItemBase (int.Parse (iid_num [0]));
			itembase.size = int.Parse (iid_num [1]);
			item.SetData (itembase);
			// OpenTips is named here as a string, so renaming that method breaks these clicks.
			item.SetEvent (gameObject, "OpenTips", item.gameObject);
		}
		
		
		
		QH_Data_KingdomsWarConfig failKingdomWarConfig = TableManager.Instance.KingdomsWarConfig.GetElement (failCountryReward);
		string[] strss = failKingdomWarConfig.Config.Split (',');
		for (int i = 0; i < strss.Length; i++) {
			GameObject go = CreatRewardItem (failGrid.transform);
			string[] iid_num = strss [i].Split (':');
			if (iid_num.Length <= 1) {
				Debug.LogError ("表错了！！！！！！");
			}
			
			QHUI_Item item = go.GetComponentInChildren<QHUI_Item> ();
			ItemBase itembase = new ItemBase (int.Parse (iid_num [0]));
			itembase.size = int.Parse (iid_num [1]);
			item.SetData (itembase);
			item.SetEvent (gameObject, "OpenTips", item.gameObject);
		}
	}

	//显示领奖面板
	private void ShowcollarRewardPanel ()
	{
		showRewardPanel.SetActive (false);
		collarRewardPanel.SetActive (true);
		QH_Data_KingdomsWarConfig kingdomsWarConfig;
		
		// A battleResult of true selects the win row for the claim list; otherwise the loss row is
		// used.
		if (QHUICtr_CountryWar.Instacne.battleResult == true) {

			kingdomsWarConfig = TableManager.Instance.KingdomsWarConfig.GetElement (winCountryReward);

		} else {
			kingdomsWarConfig = TableManager.Instance.KingdomsWarConfig.GetElement (failCountryReward);
		}
		string[] strs = kingdomsWarConfig.Config.Split (',');
		for (int i = 0; i < strs.Length; i++) {
			GameObject go = CreatRewardItem (uigrid.transform);
			string[] iid_num = strs [i].Split (':');
			if (iid_num.Length <= 1) {
				Debug.LogError ("表错了！！！！！！");
			}
			
			QHUI_Item item = go.GetComponentInChildren<QHUI_Item> ();
			ItemBase itembase = new ItemBase (int.Parse (iid_num [0]));
			itembase.size = int.Parse (iid_num [1]);
			item.SetData (itembase);
			item.SetEvent (gameObject, "OpenTips", item.gameObject);
		}
	}

	//销毁子物体
	private void DestroyChild (Transform _trans)
	{
		for (int i = 0; i < _trans.transform.childCount; i++) {
			GameObject go = _trans.transform.GetChild (i).gameObject;
			Destroy (go);
		}
	}

	//生成奖励面板
	public GameObject CreatRewardItem (Transform grid)
	{
		GameObject go = null;
		// Clones copyItem under the given grid. Local position and scale are reset because
		// assigning transform.parent keeps the clone's world transform, which would otherwise
		// carry into the grid.
		go = Instantiate (copyItem) as GameObject;
		go.transform.parent = grid;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go;
	}
	
	/// <summary>
	/// Reads the ItemBase stored on the clicked QHUI_Item and starts the tip coroutine at that
	/// object's world position, sized by its UIWidget.
	/// </summary>
	private void OpenTips(GameObject obj)
	{
		ItemBase itembase = obj.GetComponent<QHUI_Item> ().mItem;
		Common.StartCoroutine(GameCommon.PushTips(itembase,obj.transform.position,obj.GetComponent<UIWidget>().localSize));
	}
}
