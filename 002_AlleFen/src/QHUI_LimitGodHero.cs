/*
 * Drives a window for a limited-time hero draw event: single and ten-draw purchase buttons, a
 * ranking list, ranking rewards, score-threshold rewards with a progress bar, two countdowns and a
 * carousel of hero models. OnStart sends enter and sync requests, and the server answers through
 * OnReceiveLimitGodHeroInfo, which dispatches on the response action. A sync reloads tableData and
 * the models only when the active event id changes, then refreshes the timers, ranks, score and
 * reward states from DataManager. Update then counts both timers down once per second, and
 * OnDisable unregisters the handlers and sends an exit request. Row widgets are pooled: existing
 * rows are reused, new ones are cloned from a template, and surplus rows are hidden.
 */
using System;
using System.Collections;
using AlleFen;
using soldaNia.mProject.gameServer.protos;
using UnityEngine;

/// <summary>
/// Most refresh methods read tableData, so they only work after a sync response has loaded a table
/// row for the active event.
/// </summary>
public class QHUI_LimitGodHero : UIBase
{
	public UILabel labelRankAwardTitle;
	public UILabel labelRankTitle;
	public UILabel labelBuy;
	public UILabel labelBuyTen;
	public UILabel labelTenDesc;
	public UILabel labelActiveLastTime;
	public GameObject copyRankAwardItem;
	public QH_Grid rankAwardGrid;
	public GameObject copyRankItem;
	public QH_Grid rankGrid;
	/// <summary>
	/// Fixed score-reward widgets from the scene; InitScoreAward wraps them in scoreAwardList in
	/// this order, and they are matched to table rows sorted by NeedTotals.
	/// </summary>
	public GameObject[] awardList;
	public UILabel labelMyRank;
	public UILabel labelMyScore;
	public UIProgressBar myProcessBar;
	public UILabel labelLastFreeTime;
	public UILabel labelOnceCost;
	public UILabel labelTenCost;
	public GameObject heroModelContainer;
	public TweenPosition heroModelTween;
	public GameObject buttonLeft;
	public GameObject buttonRight;
	public GameObject itemShow;
	public GameObject copyItem;
	public QH_Grid itemGrid;
	public UILabel labelActiveLastTimeValue;
	public UILabel labelScoreAwardDesc;
	public UILabel labelScoreAwardTitle;
	/// <summary>
	/// Row for the active event, set by the first sync whose id resolves in the table; it supplies
	/// prices, rank awards and model resource names.
	/// </summary>
	protected QH_Data_LimitGodHero tableData;
	/// <summary>
	/// -1 until a sync finds a table row, so the first sync always loads the table; later syncs
	/// reload only when the server reports a different id.
	/// </summary>
	protected int currentActiveId = -1;
	/// <summary>
	/// Time left over from the last whole second, so countdown ticks do not drift with the frame
	/// rate.
	/// </summary>
	protected float tickTime;
	protected QHList<QHUI_LimitGodHero_RankAwardItem> rankAwardList = new QHList<QHUI_LimitGodHero_RankAwardItem>();
	protected QHList<QHUI_LimitGodHero_RankItem> rankList = new QHList<QHUI_LimitGodHero_RankItem>();
	protected QHList<QHUI_LimitGodHero_ScoreItem> scoreAwardList = new QHList<QHUI_LimitGodHero_ScoreItem>();
	protected QHList<QHUI_Item> itemList = new QHList<QHUI_Item>();
	/// <summary>
	/// Seconds until the next free single draw; -1 means a free draw is available, and the code
	/// then skips the price check and shows the cost as 0.
	/// </summary>
	protected int freeLastTime = -1;
	/// <summary>
	/// Seconds left in the event, or -1 when there is nothing to count down.
	/// </summary>
	protected int activeLastTime = -1;
	/// <summary>
	/// Index into modelList of the hero currently centered in the carousel.
	/// </summary>
	protected int currentSelectModel;
	protected QHList<GameObject> modelList = new QHList<GameObject>();
	/// <summary>
	/// Makes OnStart send the enter and sync requests once per enable; OnDisable clears it again
	/// after sending the exit request.
	/// </summary>
	protected bool isRequest;
	/// <summary>
	/// Guards InitHeroModel so it does not start a second load while one is running.
	/// </summary>
	private bool isLoadingModel;

	/// <summary>
	/// A full bag blocks the draw before any cost check. When a free draw is available the request
	/// goes out without checking resources; otherwise the first Price field picks the resource and
	/// the second gives the amount.
	/// </summary>
	public void OnClickDropOnce()
	{
		if (DataManager.Instance.data_itemBag.IsFull())
		{
			UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
			return;
		}
		if (this.freeLastTime == -1)
		{
			GGameMsgProcess.Instance.RequestLimitGodHeroDropOnce();
			return;
		}
		int field = this.tableData.Price.field2;
		if (field > DataManager.Instance.data_playerResource.GetResourceNum(this.tableData.Price.field1))
		{
			GameCommon.PushPromptResourceNotEnough(this.tableData.Price.field1);
			return;
		}
		GGameMsgProcess.Instance.RequestLimitGodHeroDropOnce();
	}

	/// <summary>
	/// Same flow as OnClickDropOnce, but there is no free path, so TenLotteryPrice is always
	/// checked.
	/// </summary>
	public void OnClickDropTen()
	{
		if (DataManager.Instance.data_itemBag.IsFull())
		{
			UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
			return;
		}
		int field = this.tableData.TenLotteryPrice.field2;
		if (field > DataManager.Instance.data_playerResource.GetResourceNum(this.tableData.TenLotteryPrice.field1))
		{
			GameCommon.PushPromptResourceNotEnough(this.tableData.TenLotteryPrice.field1);
			return;
		}
		GGameMsgProcess.Instance.RequestLimitGodHeroDropTen();
	}

	/// <summary>
	/// Moves left by tweening the container 1320 units to the right from its current position; the
	/// tween factor is reset so Play restarts from the new start point.
	/// </summary>
	public void OnClickLeft()
	{
		if (this.currentSelectModel == 0)
		{
			return;
		}
		this.currentSelectModel--;
		this.heroModelTween.tweenFactor = 0f;
		this.heroModelTween.from = this.heroModelContainer.transform.localPosition;
		this.heroModelTween.to = this.heroModelContainer.transform.localPosition + new Vector3(1320f, 0f, 0f);
		this.heroModelTween.Play(true);
		this.RefreshModelButton();
	}

	/// <summary>
	/// Mirror of OnClickLeft: the container slides 1320 units left, and the last index in modelList
	/// is the right bound.
	/// </summary>
	public void OnClickRight()
	{
		if (this.currentSelectModel >= this.modelList.Count - 1)
		{
			return;
		}
		this.currentSelectModel++;
		this.heroModelTween.tweenFactor = 0f;
		this.heroModelTween.from = this.heroModelContainer.transform.localPosition;
		this.heroModelTween.to = this.heroModelContainer.transform.localPosition - new Vector3(1320f, 0f, 0f);
		this.heroModelTween.Play(true);
		this.RefreshModelButton();
	}

	/// <summary>
	/// Plays a random animation on the selected model when it has the Spine animation controller
	/// that InitHeroModel adds.
	/// </summary>
	public void OnClickHero()
	{
		BattleAnimationControllerSpine component = this.modelList[this.currentSelectModel].GetComponent<BattleAnimationControllerSpine>();
		if (component != null)
		{
			component.RandomAnimation();
		}
	}

	public void OnClickRule()
	{
		if (UIManager.Instance.OpenUIWindow(UITYPE.CommonRule, SHOW_EFFECT.NONE))
		{
			QHUI_CommonRule windowScript = UIManager.Instance.GetWindowScript<QHUI_CommonRule>(UITYPE.CommonRule);
			windowScript.SetUIData(LanguageManager.GetValue("LimitHero.Rule_Txt"));
		}
	}

	/// <summary>
	/// Fills the item popup with one pooled QHUI_Item for each award of the clicked threshold,
	/// hides the rest, and writes the item's localized name into the child named Label. The
	/// description shows the threshold and the player's current score.
	/// </summary>
	public void OnClickScoreAward(QH_Data_LimitGodHeroTotalsAwards data)
	{
		int num = 0;
		for (int i = 0; i < data.Awards.Count; i++)
		{
			QHUI_Item itemScript = this.GetItemScript(num);
			num++;
			ItemBase data2 = new ItemBase(data.Awards[i].field1);
			data2.size = data.Awards[i].field2;
			itemScript.SetData(data2);
			itemScript.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.GetValue(data2.Name);
		}
		for (int j = num; j < this.itemList.Count; j++)
		{
			this.itemList[j].gameObject.SetActive(false);
		}
		this.itemGrid.SetPosition();
		this.labelScoreAwardDesc.text = string.Format(LanguageManager.GetValue("LimitHero.Integral_Information"), data.NeedTotals, DataManager.Instance.data_LimitGodHero.myScore);
		this.itemShow.SetActive(true);
	}

	public void OnClickCloseItemShow()
	{
		this.itemShow.SetActive(false);
	}

	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.LimitGodHero);
	}

	/// <summary>
	/// Pool lookup: an index inside the pool reactivates and returns that entry; otherwise a clone
	/// of copyItem is created under itemGrid. Callers ask for indexes in order 0, 1, 2…, so each
	/// new clone lands at the end of the list.
	/// </summary>
	private QHUI_Item GetItemScript(int index)
	{
		if (index < this.itemList.Count)
		{
			this.itemList[index].gameObject.SetActive(true);
			return this.itemList[index];
		}
		GameObject gameObject = UnityEngine.Object.Instantiate(this.copyItem) as GameObject;
		QHUI_Item component = gameObject.GetComponent<QHUI_Item>();
		Common.AddChildToGameObject(this.itemGrid.gameObject, gameObject);
		this.itemList.Add(component);
		return component;
	}

	/// <summary>
	/// Labels and score widgets are set up only once per window instance. Every open resets the
	/// carousel to the first model and scrolls both rank lists back to the top.
	/// </summary>
	public override void OnStart()
	{
		if (!this.isUIInitialized)
		{
			this.isUIInitialized = true;
			this.InitLabel();
			this.InitScoreAward();
		}
		if (!this.isRequest)
		{
			GGameMsgProcess.Instance.RequestEnterLimitGodHero();
			GGameMsgProcess.Instance.RequestSyncLimitGodHeroInfo();
			this.isRequest = true;
		}
		this.heroModelContainer.transform.localPosition = Vector3.zero;
		this.currentSelectModel = 0;
		this.buttonLeft.SetActive(false);
		if (this.modelList.Count - 1 > this.currentSelectModel)
		{
			this.buttonRight.SetActive(true);
		}
		UIScrollView component = this.rankGrid.transform.parent.GetComponent<UIScrollView>();
		component.ResetPosition();
		component = this.rankAwardGrid.transform.parent.GetComponent<UIScrollView>();
		component.ResetPosition();
	}

	private void InitLabel()
	{
		this.labelRankAwardTitle.text = LanguageManager.GetValue("LimitHero.Ranking_Title");
		this.labelRankTitle.text = LanguageManager.GetValue("LimitHero.Integral_Title");
		this.labelBuy.text = string.Format(LanguageManager.GetValue("LimitHero.Button_Buy"), 1);
		this.labelBuyTen.text = string.Format(LanguageManager.GetValue("LimitHero.Button_Buy"), 10);
		this.labelTenDesc.text = LanguageManager.GetValue("LimitHero.Hero_Prompt");
		this.labelActiveLastTimeValue.text = LanguageManager.GetValue(string.Empty);
		this.labelScoreAwardTitle.text = LanguageManager.GetValue("LimitHero.Integral_Reward");
	}

	/// <summary>
	/// Handlers are registered on enable and removed on disable, so responses are handled only
	/// while the window is active.
	/// </summary>
	private void OnEnable()
	{
		GGameMsgProcess.Instance.AddMsgNotify(591, new OnMsgProcess(this.OnReceiveLimitGodHeroInfo));
		GGameMsgProcess.Instance.AddMsgNotify(171, new OnMsgProcess(this.OnReceiveResourceInfo));
	}

	/// <summary>
	/// Stops the carousel tween and tells the server the player left; clearing isRequest makes the
	/// next OnStart send enter and sync again.
	/// </summary>
	private void OnDisable()
	{
		this.heroModelTween.enabled = false;
		GGameMsgProcess.Instance.DeleteMsgNotify(591, new OnMsgProcess(this.OnReceiveLimitGodHeroInfo));
		GGameMsgProcess.Instance.DeleteMsgNotify(171, new OnMsgProcess(this.OnReceiveResourceInfo));
		GGameMsgProcess.Instance.RequestExitLimitGodHero();
		this.isRequest = false;
	}

	/// <summary>
	/// Destroys every loaded hero model when the window object is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		for (int i = 0; i < this.modelList.Count; i++)
		{
			UnityEngine.Object.DestroyImmediate(this.modelList[i]);
		}
	}

	/// <summary>
	/// Subtracting 1 instead of resetting keeps the extra fraction. When a counter reaches 0, the
	/// next tick sets it to -1, which stops that countdown and, for the free timer, switches the
	/// label to the free state.
	/// </summary>
	private void Update()
	{
		if (this.freeLastTime != -1 || this.activeLastTime != -1)
		{
			this.tickTime += Time.deltaTime;
			if (this.tickTime >= 1f)
			{
				this.tickTime -= 1f;
				if (this.freeLastTime != -1)
				{
					this.freeLastTime--;
					this.RefreshFreeLastTime();
				}
				if (this.activeLastTime != -1)
				{
					this.activeLastTime--;
					this.RefreshActiveLastTime();
				}
			}
		}
	}

	/// <summary>
	/// Each RankAwards row passes its three fields to one pooled item; rows left over from a longer
	/// earlier table are hidden, then the grid is laid out again.
	/// </summary>
	public void InitRankAward()
	{
		int num = 0;
		for (int i = 0; i < this.tableData.RankAwards.Count; i++)
		{
			QHUI_LimitGodHero_RankAwardItem rankAwardScript = this.GetRankAwardScript(num);
			rankAwardScript.SetData(this.tableData.RankAwards[i].field1, this.tableData.RankAwards[i].field2, this.tableData.RankAwards[i].field3);
			num++;
		}
		for (int j = num; j < this.rankAwardList.Count; j++)
		{
			this.rankAwardList[j].gameObject.SetActive(false);
		}
		this.rankAwardGrid.SetPosition();
	}

	/// <summary>
	/// Runs as a coroutine, but it loads all models in one pass before yield break. It only loads
	/// when no models exist yet. Each loaded model goes on the HeroSkill layer, gets a Spine
	/// animation controller set to Idle1, is scaled to 0.2 and placed 220 units times its table
	/// index along x. A resource that fails to load is logged and skipped.
	/// </summary>
	public IEnumerator InitHeroModel()
	{
		if (this.modelList.Count <= 0)
		{
			if (!this.isLoadingModel)
			{
				this.isLoadingModel = true;
				for (int i = 0; i < this.tableData.ModelResource.Count; i++)
				{
					GameObject gameObject = ResourceManager.Instance.InstantiateObjectFromResource(this.tableData.ModelResource[i], typeof(GameObject)) as GameObject;
					if (gameObject == null)
					{
						LogManager.Instance.LogError("HeroModel is null. ResourceName = ({0})", new object[]
						{
							this.tableData.ModelResource[i]
						});
					}
					else
					{
						gameObject.layer = LayerMask.NameToLayer("HeroSkill");
						this.modelList.Add(gameObject);
						BattleAnimationControllerSpine battleAnimationControllerSpine = gameObject.AddComponent<BattleAnimationControllerSpine>();
						battleAnimationControllerSpine.mAnimation = gameObject.GetComponent<SkeletonAnimation>();
						battleAnimationControllerSpine.Initialize();
						battleAnimationControllerSpine.Idle1();
						Common.AddChildToGameObject(this.heroModelContainer, gameObject);
						gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
						gameObject.transform.localPosition = new Vector3((float)(220 * i), 0f, 0f);
					}
				}
				this.isLoadingModel = false;
			}
		}
		yield break;
	}

	/// <summary>
	/// Shows each price in red when the player owns less of that resource than the price; otherwise
	/// it shows the plain number.
	/// </summary>
	public void RefreshCost()
	{
		if (this.tableData.Price.field2 > DataManager.Instance.data_playerResource.GetResourceNum(this.tableData.Price.field1))
		{
			this.labelOnceCost.text = Common.ColorToUITextString(Color.red) + this.tableData.Price.field2;
		}
		else
		{
			this.labelOnceCost.text = this.tableData.Price.field2.ToString();
		}
		if (this.tableData.TenLotteryPrice.field2 > DataManager.Instance.data_playerResource.GetResourceNum(this.tableData.TenLotteryPrice.field1))
		{
			this.labelTenCost.text = Common.ColorToUITextString(Color.red) + this.tableData.TenLotteryPrice.field2;
		}
		else
		{
			this.labelTenCost.text = this.tableData.TenLotteryPrice.field2.ToString();
		}
	}

	/// <summary>
	/// Same reuse-or-clone pooling as GetItemScript, for rank reward rows under rankAwardGrid.
	/// </summary>
	private QHUI_LimitGodHero_RankAwardItem GetRankAwardScript(int index)
	{
		if (this.rankAwardList.Count > index)
		{
			this.rankAwardList[index].gameObject.SetActive(true);
			return this.rankAwardList[index];
		}
		GameObject gameObject = UnityEngine.Object.Instantiate(this.copyRankAwardItem) as GameObject;
		QHUI_LimitGodHero_RankAwardItem component = gameObject.GetComponent<QHUI_LimitGodHero_RankAwardItem>();
		Common.AddChildToGameObject(this.rankAwardGrid.gameObject, gameObject);
		this.rankAwardList.Add(component);
		return component;
	}

	/// <summary>
	/// Walks the rank dictionary in keyList order, so the rows follow the order the data manager
	/// stores them in.
	/// </summary>
	public void RefreshRankInfo()
	{
		QHDictionary<int, LimitGodHero_RankInfo> rankList = DataManager.Instance.data_LimitGodHero.rankList;
		int num = 0;
		for (int i = 0; i < rankList.Count; i++)
		{
			LimitGodHero_RankInfo data = rankList[rankList.keyList[i]];
			QHUI_LimitGodHero_RankItem rankScript = this.GetRankScript(num);
			num++;
			rankScript.SetData(data);
		}
		for (int j = num; j < this.rankList.Count; j++)
		{
			this.rankList[j].gameObject.SetActive(false);
		}
		this.rankGrid.SetPosition();
	}

	/// <summary>
	/// Same reuse-or-clone pooling, for ranking rows under rankGrid.
	/// </summary>
	private QHUI_LimitGodHero_RankItem GetRankScript(int index)
	{
		if (this.rankList.Count > index)
		{
			this.rankList[index].gameObject.SetActive(true);
			return this.rankList[index];
		}
		GameObject gameObject = UnityEngine.Object.Instantiate(this.copyRankItem) as GameObject;
		QHUI_LimitGodHero_RankItem component = gameObject.GetComponent<QHUI_LimitGodHero_RankItem>();
		Common.AddChildToGameObject(this.rankGrid.gameObject, gameObject);
		this.rankList.Add(component);
		return component;
	}

	/// <summary>
	/// The wrappers are collected only on the first call. Table rows are sorted by NeedTotals
	/// before the j-th widget gets the j-th row as its data and as the argument for its
	/// OnClickScoreAward click.
	/// </summary>
	public void InitScoreAward()
	{
		if (this.scoreAwardList.Count == 0)
		{
			for (int i = 0; i < this.awardList.Length; i++)
			{
				this.scoreAwardList.Add(this.awardList[i].GetComponent<QHUI_LimitGodHero_ScoreItem>());
			}
		}
		QHDictionary<int, QH_Data_LimitGodHeroTotalsAwards> qHDictionary = TableManager.Instance.TableLimitGodHeroTotalsAwards.Datas();
		qHDictionary.SortByValue(new Comparison<QH_Data_LimitGodHeroTotalsAwards>(this.compareRule));
		for (int j = 0; j < this.scoreAwardList.Count; j++)
		{
			QHUI_LimitGodHero_ScoreItem qHUI_LimitGodHero_ScoreItem = this.scoreAwardList[j];
			qHUI_LimitGodHero_ScoreItem.SetData(qHDictionary[qHDictionary.keyList[j]]);
			qHUI_LimitGodHero_ScoreItem.SetEvent(base.gameObject, "OnClickScoreAward", qHDictionary[qHDictionary.keyList[j]]);
		}
	}

	/// <summary>
	/// Orders the rows by ascending NeedTotals.
	/// </summary>
	private int compareRule(QH_Data_LimitGodHeroTotalsAwards a, QH_Data_LimitGodHeroTotalsAwards b)
	{
		return a.NeedTotals - b.NeedTotals;
	}

	/// <summary>
	/// Each threshold gets an equal share of the bar, and the score is interpolated inside the
	/// first threshold it has not reached. Example: thresholds 100, 200, 400, 800 with score 300
	/// give a share of 0.25; 0.25 + 0.25 + (300-200)/(400-200)*0.25 = 0.625. With no thresholds,
	/// the loop does not run and the bar stays at 0.
	/// </summary>
	public void RefreshMyInfo()
	{
		this.labelMyRank.text = LanguageManager.GetValue("LimitHero.Integral_MyRanking") + DataManager.Instance.data_LimitGodHero.myRank;
		int num = DataManager.Instance.data_LimitGodHero.myScore;
		this.labelMyScore.text = LanguageManager.GetValue("LimitHero.Integral_My") + DataManager.Instance.data_LimitGodHero.myScore;
		float num2 = 1f / (float)this.scoreAwardList.Count;
		float num3 = 0f;
		for (int i = 0; i < this.scoreAwardList.Count; i++)
		{
			if (num >= this.scoreAwardList[i].score)
			{
				num3 += num2;
			}
			else
			{
				if (i == 0)
				{
					num3 = (float)num / (float)this.scoreAwardList[i].score * num2;
				}
				else
				{
					num3 += ((float)num - (float)this.scoreAwardList[i - 1].score) / ((float)this.scoreAwardList[i].score - (float)this.scoreAwardList[i - 1].score) * num2;
				}
				break;
			}
		}
		this.myProcessBar.value = num3;
	}

	/// <summary>
	/// -1 shows the free-draw text and a cost of 0. Otherwise the seconds are split into
	/// zero-padded hours, minutes and seconds (3725 gives 01, 02, 05), and the once cost is redrawn
	/// with the same red-if-short rule as RefreshCost.
	/// </summary>
	public void RefreshFreeLastTime()
	{
		if (this.freeLastTime == -1)
		{
			this.labelLastFreeTime.text = LanguageManager.GetValue("Tarven.PartyFreeTime_Text");
			this.labelOnceCost.text = "0";
		}
		else
		{
			int num = this.freeLastTime % 60;
			int num2 = this.freeLastTime / 3600;
			int num3 = this.freeLastTime % 3600 / 60;
			this.labelLastFreeTime.text = string.Format(LanguageManager.GetValue("LimitHero.Hero_Time"), new object[]
			{
				num2.ToString().PadLeft(2, '0'),
				num3.ToString().PadLeft(2, '0'),
				num.ToString().PadLeft(2, '0')
			});
			if (this.tableData.Price.field2 > DataManager.Instance.data_playerResource.GetResourceNum(this.tableData.Price.field1))
			{
				this.labelOnceCost.text = Common.ColorToUITextString(Color.red) + this.tableData.Price.field2;
			}
			else
			{
				this.labelOnceCost.text = this.tableData.Price.field2.ToString();
			}
		}
	}

	/// <summary>
	/// Formats the event's remaining time the same way as the free timer.
	/// </summary>
	public void RefreshActiveLastTime()
	{
		if (this.activeLastTime == -1)
		{
			this.labelActiveLastTime.text = LanguageManager.GetValue(string.Empty);
		}
		else
		{
			int num = this.activeLastTime % 60;
			int num2 = this.activeLastTime / 3600;
			int num3 = this.activeLastTime % 3600 / 60;
			this.labelActiveLastTime.text = string.Format(LanguageManager.GetValue("LimitHero.Time"), new object[]
			{
				num2.ToString().PadLeft(2, '0'),
				num3.ToString().PadLeft(2, '0'),
				num.ToString().PadLeft(2, '0')
			});
		}
	}

	/// <summary>
	/// Hides each arrow at its end of the carousel; a single model hides both.
	/// </summary>
	public void RefreshModelButton()
	{
		if (this.currentSelectModel == 0)
		{
			this.buttonLeft.SetActive(false);
		}
		else
		{
			this.buttonLeft.SetActive(true);
		}
		if (this.currentSelectModel >= this.modelList.Count - 1)
		{
			this.buttonRight.SetActive(false);
		}
		else
		{
			this.buttonRight.SetActive(true);
		}
	}

	/// <summary>
	/// Checks are made in order: a score below the threshold gives CanNotGet, a reward id in
	/// scoreAwardHasGetList gives HasGet, and anything else gives CanGet.
	/// </summary>
	public void RefreshScoreAwardState()
	{
		int num = DataManager.Instance.data_LimitGodHero.myScore;
		for (int i = 0; i < this.scoreAwardList.Count; i++)
		{
			if (num < this.scoreAwardList[i].score)
			{
				this.scoreAwardList[i].SetState(LimitGodHero_ScoreAwardState.CanNotGet);
			}
			else if (DataManager.Instance.data_LimitGodHero.scoreAwardHasGetList.Contains(this.scoreAwardList[i].mData.Id))
			{
				this.scoreAwardList[i].SetState(LimitGodHero_ScoreAwardState.HasGet);
			}
			else
			{
				this.scoreAwardList[i].SetState(LimitGodHero_ScoreAwardState.CanGet);
			}
		}
	}

	/// <summary>
	/// A sync reloads table-driven parts only when the event id changes. If the id has no table
	/// row, it returns before currentActiveId is stored, so a later sync tries again. Draw and
	/// award responses with a nonzero result code are ignored.
	/// </summary>
	public void OnReceiveLimitGodHeroInfo(GTCPMessage message)
	{
		NSMLimitGodHero nSMLimitGodHero = message as NSMLimitGodHero;
		if (nSMLimitGodHero.msg.action == Sm_LimitGodHero.Action.RESP_SYNC_ALL)
		{
			if (this.currentActiveId == -1 || this.currentActiveId != nSMLimitGodHero.msg.playerTotalInfo.limitGodHeroId)
			{
				this.tableData = TableManager.Instance.TableLimitGodHero.GetElement(nSMLimitGodHero.msg.playerTotalInfo.limitGodHeroId);
				if (this.tableData == null)
				{
					return;
				}
				this.currentActiveId = nSMLimitGodHero.msg.playerTotalInfo.limitGodHeroId;
				this.InitRankAward();
				this.RefreshCost();
				base.StartCoroutine(this.InitHeroModel());
			}
			// The timers are read from the data manager after every sync, so a new server value
			// replaces the local countdown.
			this.freeLastTime = DataManager.Instance.data_LimitGodHero.GetLastFreeTime();
			this.activeLastTime = DataManager.Instance.data_LimitGodHero.GetLastActiveTime();
			this.RefreshFreeLastTime();
			this.RefreshActiveLastTime();
			this.RefreshRankInfo();
			this.RefreshMyInfo();
			this.RefreshScoreAwardState();
		}
		else if (nSMLimitGodHero.msg.action == Sm_LimitGodHero.Action.RESP_RANK_INFO)
		{
			this.RefreshRankInfo();
		}
		else if (nSMLimitGodHero.msg.action == Sm_LimitGodHero.Action.RESP_DROP)
		{
			if (nSMLimitGodHero.msg.resultCode != 0)
			{
				return;
			}
			// The gain window is filled only when this call opens it, so an already open window is
			// not reset.
			if (!UIManager.Instance.IsOpen(UITYPE.LimitGodHeroGain) && UIManager.Instance.OpenUIWindow(UITYPE.LimitGodHeroGain, SHOW_EFFECT.NONE))
			{
				QHUI_LimitGodHeroGain windowScript = UIManager.Instance.GetWindowScript<QHUI_LimitGodHeroGain>(UITYPE.LimitGodHeroGain);
				windowScript.SetData(this.tableData, LimitGodHeroGain_Type.Once);
			}
			this.freeLastTime = DataManager.Instance.data_LimitGodHero.GetLastFreeTime();
			this.RefreshFreeLastTime();
			this.RefreshMyInfo();
			this.RefreshScoreAwardState();
		}
		else if (nSMLimitGodHero.msg.action == Sm_LimitGodHero.Action.RESP_TEN_LOTTERY_DROP)
		{
			if (nSMLimitGodHero.msg.resultCode != 0)
			{
				return;
			}
			if (!UIManager.Instance.IsOpen(UITYPE.LimitGodHeroGain) && UIManager.Instance.OpenUIWindow(UITYPE.LimitGodHeroGain, SHOW_EFFECT.NONE))
			{
				QHUI_LimitGodHeroGain windowScript2 = UIManager.Instance.GetWindowScript<QHUI_LimitGodHeroGain>(UITYPE.LimitGodHeroGain);
				windowScript2.SetData(this.tableData, LimitGodHeroGain_Type.Ten);
			}
			this.freeLastTime = DataManager.Instance.data_LimitGodHero.GetLastFreeTime();
			this.RefreshFreeLastTime();
			this.RefreshMyInfo();
			this.RefreshScoreAwardState();
		}
		else if (nSMLimitGodHero.msg.action == Sm_LimitGodHero.Action.RESP_GET_AWARDS)
		{
			if (nSMLimitGodHero.msg.resultCode != 0)
			{
				return;
			}
			// After a successful claim, a toast lists each award of that threshold as its
			// localized name followed by " x" and the count.
			this.RefreshScoreAwardState();
			QH_Data_LimitGodHeroTotalsAwards qH_Data_LimitGodHeroTotalsAwards = TableManager.Instance.TableLimitGodHeroTotalsAwards.GetElement(nSMLimitGodHero.msg.awardsId);
			if (qH_Data_LimitGodHeroTotalsAwards != null)
			{
				QHList<string> qHList = new QHList<string>();
				for (int i = 0; i < qH_Data_LimitGodHeroTotalsAwards.Awards.Count; i++)
				{
					ItemBase itemBase = new ItemBase(qH_Data_LimitGodHeroTotalsAwards.Awards[i].field1);
					string item = LanguageManager.GetValue(itemBase.Name) + " x" + qH_Data_LimitGodHeroTotalsAwards.Awards[i].field2;
					qHList.Add(item);
				}
				UIManager.Instance.mSystemOperation.mToaster.AddStringToaster(qHList);
			}
		}
	}

	/// <summary>
	/// RefreshCost writes the real single-draw price, so the label is set back to 0 afterwards
	/// while a free draw is available.
	/// </summary>
	public void OnReceiveResourceInfo(GTCPMessage message)
	{
		this.RefreshCost();
		if (this.freeLastTime == -1)
		{
			this.labelOnceCost.text = "0";
		}
	}
}
