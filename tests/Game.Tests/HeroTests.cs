using soldaNia.mProject.gameServer.protos;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The hero and tavern jobs, from the city: the hero button's team lists the player's heroes, a hero's
/// info shows its attributes, an equipment item of the bag goes onto the hero, a hero's class rises with
/// its items and its levels raise its attributes by the growths of its class and its power, in its info and
/// the city's, a skill shows its info and rises for its skill books, with the prompt once they run out, a
/// lieutenant goes into a hero's slot, and a bag update drops the picks of its merge screen with their marks; a tap on the tavern recruits a hero for its money, whose skills show
/// their info and rise, and
/// with too little gold the recruit shows the recharge prompt and nothing changes; a tap on the pool building
/// opens the pool, whose slot takes the fragments picked in the selection window, and its send button resolves
/// them for points of resource 106, which the selection shows.
/// </summary>
[Collection("game")]
public class HeroTests : System.IDisposable
{
	readonly GameSession game;
	readonly int level, books, fragments;
	const int SkillBooks = 100002, ZhaoYunsFragments = 420001;

	public HeroTests(GameSession game)
	{
		this.game = game;
		lock (game.host.state)
		{
			level = game.player.heroes[101];
			game.player.items.TryGetValue(SkillBooks, out books);
			fragments = game.player.heroFragments[ZhaoYunsFragments];
		}
	}

	/// <summary>
	/// The other tests find Liu Bei at the level he had (the barracks' troops may not pass it), the skill books and
	/// Zhao Yun's fragments the player had: a level, books or fragments taken here are given back at the game server,
	/// and the client syncs its heroes and its bag again.
	/// </summary>
	public void Dispose()
	{
		lock (game.host.state)
		{
			int had;
			game.player.items.TryGetValue(SkillBooks, out had);
			if (game.player.heroes[101] == level && had == books && game.player.heroFragments[ZhaoYunsFragments] == fragments) return;
			game.player.heroes[101] = level;
			game.player.items[SkillBooks] = books;
			game.player.heroFragments[ZhaoYunsFragments] = fragments;
		}
		NCM_Hero sync = new NCM_Hero();
		sync.msg.action = Cm_Heros.Action.SYNC_ALL;
		GameClient.Instance.SendMessage(sync);
		GameClient.Instance.SendMessage(new NCM_ItemOperation(Cm_ItemBag.Action.SYNC_ALL));
		Assert.True(RunUntil(() => DataManager.Instance.data_HeroTeam.mHasHeroList[101].level == level && Have(SkillBooks) == books
			&& DataManager.Instance.data_HeroTeam.GetFragmentNum(ZhaoYunsFragments) == fragments, 10), "the hero's level, the books or the fragments stay");
	}

	const string Camera = "QH UI Root/Camera/";
	const string Team = Camera + "QHUI_HeroTeam(Clone)";
	const string Info = Camera + "QHUI_HeroInfo(Clone)";
	const string Tavern = Camera + "QHUI_Tavern(Clone)";

	/// <summary>
	/// The hero button of the city's function list, which the arrow opens.
	/// </summary>
	static void OpenTeam()
	{
		string list = Camera + "QHUI_CityMain(Clone)/FuncList/";
		if (GameObject.Find(list + "GridVertical/ButtonHero") == null) Click(list + "ButtonBRArrow");
		Click(list + "GridVertical/ButtonHero");
	}

	static void OpenHeroInfo()
	{
		OpenTeam();
		// the team's first card is the first hero row, Liu Bei, the player's hero
		Assert.True(RunUntil(() => GameObject.Find(Team + "/HeroList/HeroItem(Clone)/Level/Label") != null, 10), "no hero in the team");
		Click(Team + "/HeroList/HeroItem(Clone)");
		Assert.True(RunUntil(() => GameObject.Find(Info + "/Model/liubei(Clone)") != null, 10), "no hero info");
	}

	/// <summary>
	/// The value the info's attribute list shows for an attribute, 0 when it is not listed.
	/// </summary>
	static int Attr(string name)
	{
		string[] names = Text(Info + "/Attr/ScrollView/LabelAttrName").Split('\n');
		string[] values = Text(Info + "/Attr/ScrollView/LabelAttrValue").Split('\n');
		int i = System.Array.IndexOf(names, name + ":");
		return i < 0 ? 0 : int.Parse(values[i].Replace("[94cd12]", "").Split('[')[0]);
	}

	/// <summary>
	/// The power the info shows.
	/// </summary>
	static int Power()
	{
		return int.Parse(Text(Info + "/LabelFightPower").Split(']')[1]);
	}

	static void Close(UITYPE type, string path)
	{
		UIManager.Instance.CloseUIWindow(type);
		Assert.True(RunUntil(() => GameObject.Find(path) == null, 5), path + " stays");
	}

	[Fact]
	public void AnItemOfTheBagIsEquippedOntoTheHero()
	{
		OpenHeroInfo();
		int attack = Attr("Attack");
		Click(Info + "/Equips/Equip0");
		Click(Camera + "QHUI_HeroEquipChange(Clone)/ScrollView/EquipChangeItem(Clone)/ButtonChange");
		Assert.True(RunUntil(() => DataManager.Instance.data_HeroTeam.mHasHeroList[101].equipList.ContainsKey(1), 10), "the sword is not on the hero");
		Assert.Equal("icon_item_200001", GameObject.Find(Info + "/Equips/Equip0/Item/SpriteIcon").GetComponent<UISprite>().spriteName);
		// the sword's attack (30, and 5 a level) is added
		Assert.Equal(attack + 35, Attr("Attack"));
		Assert.Equal(101, DataManager.Instance.data_itemBag.GetSpecialItem(1).GetEquipHeroId());
		lock (game.host.state) Assert.Equal(1, game.player.heroEquipment[101][1]);
		Close(UITYPE.HEROINFO, Info);
		Close(UITYPE.HEROTEAM, Team);
	}

	[Fact]
	public void AHeroClassRisesWithItsItems()
	{
		OpenHeroInfo();
		Assert.Equal("10/5", Text(Info + "/UpGrade/Bar/Label"));
		int might = Attr("Might");
		Click(Info + "/UpGrade/ButtonUpGrade");
		string done = Camera + "QHUI_UpGradeComplete(Clone)";
		Assert.True(RunUntil(() => GameObject.Find(done) != null, 10), "no upgrade result");
		Assert.Equal("com_HeroForm_2", GameObject.Find(done + "/SpriteForm").GetComponent<UISprite>().spriteName);
		// the growths the class changed, as the HeroBase row's formulas give them (Might's: 2 a class)
		Assert.Equal("Might growth", Text(done + "/Attr0/LabelName"));
		Assert.Equal("2", Text(done + "/Attr0/LabelLeft"));
		Assert.Equal("4", Text(done + "/Attr0/LabelRight"));
		// the info shows the new class and, by the doubled growth, the doubled Might
		Assert.Equal("Class 2", Text(Info + "/LabelClassLevel"));
		Assert.Equal(2 * might, Attr("Might"));
		Assert.Equal(2, DataManager.Instance.data_HeroTeam.mHasHeroList[101].classLevel);
		Assert.Equal(5, DataManager.Instance.data_itemBag.GetNormalItemNum(100001));
		lock (game.host.state) Assert.Equal(5, game.player.items[100001]);
		Click(done + "/ButtonClose");
		Close(UITYPE.HEROINFO, Info);
		Close(UITYPE.HEROTEAM, Team);
	}

	[Fact]
	public void LevelsRaiseTheAttributesAndASkillRisesForItsBooksTillTheyRunOut()
	{
		string city = Camera + "QHUI_CityMain(Clone)/Head/LabelTopFightPower";
		int top = int.Parse(Text(city));
		OpenHeroInfo();
		// a level adds the Might growth to Might, and three times that to the attack; the power, Might, Leadership and
		// Wisdom together, rises by its share of a level
		int growth = Attr("Might growth"), might = Attr("Might"), attack = Attr("Attack"), power = Power();
		Assert.True(power > 0, "no power");
		for (int n = 1; n <= 2; n++)
		{
			Click(Info + "/ButtonLevelUp");
			Assert.True(RunUntil(() => Attr("Might") == might + n * growth, 10), "no level " + n);
		}
		Assert.Equal(attack + 6 * growth, Attr("Attack"));
		int risen = Power();
		Assert.Equal(power / level * (level + 2), risen);

		// Twin Swords: its info with its level's number; a level for the player's five skill books, then the prompt
		Click(Info + "/Tabs/Skill");
		string skill = Info + "/Skill/ScrollView/Grid/Skill1";
		string tips = Camera + "QHUI_Tips(Clone)";
		Click(skill + "/Icon");
		Assert.True(RunUntil(() => Text(tips + "/Content/LabelContent") == "Whirls through up to three enemies for 210% of attack.", 5), "no skill info");
		Close(UITYPE.TIP, tips);
		Assert.Equal("5", Text(Info + "/Skill/Cost/Label"));
		Click(skill + "/ButtonLevelUp");
		Assert.True(RunUntil(() => Text(skill + "/Level/Label") == "2", 10), "no skill level");
		Assert.Equal("[ff0000]0", Text(Info + "/Skill/Cost/Label"));
		int books;
		lock (game.host.state) game.player.items.TryGetValue(100002, out books);
		Assert.Equal(0, books);
		Click(skill + "/ButtonLevelUp");
		Assert.True(RunUntil(() => Prompted("Not enough skill books"), 5), "no prompt");
		Assert.Equal("2", Text(skill + "/Level/Label"));
		Close(UITYPE.HEROINFO, Info);
		Close(UITYPE.HEROTEAM, Team);
		// the city's top power has the hero's new power
		Assert.True(RunUntil(() => Text(city) == (top + risen - power).ToString(), 5), "the city shows " + Text(city));
	}

	[Fact]
	public void ATavernRecruitTakesItsMoneyAndJoinsTheTeam()
	{
		int money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		Click("CityMainAI(Clone)/gongnengjianzhu/6");
		Assert.True(RunUntil(() => GameObject.Find(Tavern + "/ScrollView/Grid/Tavern_01") != null, 10), "no tavern");
		Assert.Equal("2000", Text(Tavern + "/ScrollView/Grid/Tavern_01/Cost/Label"));
		Click(Tavern + "/ScrollView/Grid/Tavern_01");
		string hero = Camera + "QHUI_Tavern_GetHero(Clone)";
		Assert.True(RunUntil(() => GameObject.Find(hero + "/Card") != null, 10), "no new hero shown");
		Click(hero + "/ButtonConfirm");
		string gain = Camera + "QHUI_TavernGain(Clone)";
		Assert.True(RunUntil(() => GameObject.Find(gain + "/Buttons") != null, 10), "no draw result");
		Assert.Equal("Zhao Yun", Text(gain + "/Items/HeroHead(Clone)/LabelName"));
		Assert.Equal(money - 2000, DataManager.Instance.data_playerResource.GetResourceNum(1));
		lock (game.host.state) Assert.True(game.player.heroes.ContainsKey(410001));
		Click(gain + "/Buttons/ButtonConfirm");
		TestGame.Close(Tavern);

		// the team lists the new hero as the player's
		OpenTeam();
		Assert.True(RunUntil(() => GameObject.Find(Team + "/HeroList/HeroItem(Clone)") != null, 10), "no team");
		QHUI_HeroItem zhao = null;
		foreach (QHUI_HeroItem item in GameObject.Find(Team + "/HeroList").GetComponentsInChildren<QHUI_HeroItem>()) if (item.tableData.Id == 410001) zhao = item;
		Assert.Equal(HeroItemState.Activate, zhao.mState);
		Assert.Equal("1", zhao.labelHeroLevel.text);

		// his skills, his HeroBase row's: Crescent Blade at his level rises no further, then a level for exploit,
		// its info and a level for the books
		UICamera.Click(zhao.gameObject);
		Assert.True(RunUntil(() => GameObject.Find(Info + "/Model/guanyu(Clone)") != null, 10), "no hero info");
		Click(Info + "/Tabs/Skill");
		string skill = Info + "/Skill/ScrollView/Grid/Skill1";
		Assert.Equal("1", Text(skill + "/Level/Label"));
		Click(skill + "/ButtonLevelUp");
		Assert.True(RunUntil(() => Prompted("A skill cannot rise above its hero's level"), 5), "no prompt");
		Click(Info + "/ButtonLevelUp");
		Assert.True(RunUntil(() => Text(Info + "/LabelLevel") == "Level:[ffffcc]2", 10), "no level");
		Click(skill + "/Icon");
		string tips = Camera + "QHUI_Tips(Clone)";
		Assert.True(RunUntil(() => Text(tips + "/Content/LabelContent") == "Cleaves the enemies ahead for 250% of attack; they cannot move or strike for 2 seconds.", 5), "no skill info");
		Close(UITYPE.TIP, tips);
		Click(skill + "/ButtonLevelUp");
		Assert.True(RunUntil(() => Text(skill + "/Level/Label") == "2", 10), "no skill level");
		lock (game.host.state) Assert.Equal(2, game.player.heroSkillLevels[410001][20102]);
		Close(UITYPE.HEROINFO, Info);
		Close(UITYPE.HEROTEAM, Team);
	}

	[Fact]
	public void WithTooLittleGoldTheRecruitShowsTheRechargePromptAndNothingChanges()
	{
		int gold = DataManager.Instance.data_playerResource.GetResourceNum(2);
		int heroes = DataManager.Instance.data_HeroTeam.mHasHeroList.Count;
		Click("CityMainAI(Clone)/gongnengjianzhu/6");
		Click(Tavern + "/ScrollView/Grid/Tavern_02");
		string info = Camera + "QHUI_TavernInfo(Clone)";
		Assert.Equal("[ff0000]300[-]", Text(info + "/Once/LabelCost"));
		Click(info + "/Once/ButtonOnce");
		string prompt = Camera + "QHUI_SystemOperation(Clone)/QHUI_SecondConfirm(Clone)(Clone)";
		Assert.True(RunUntil(() => GameObject.Find(prompt) != null, 5), "no prompt");
		Assert.Equal("Not enough gold. Recharge? (VIP 0)", Text(prompt + "/LabelDescribe"));
		Click(prompt + "/ButtonClose");
		RunUntil(() => false, 0.5f);
		Assert.Equal(gold, DataManager.Instance.data_playerResource.GetResourceNum(2));
		Assert.Equal(heroes, DataManager.Instance.data_HeroTeam.mHasHeroList.Count);
		lock (game.host.state) Assert.Equal(gold, game.player.resources[2]);
		Click(info + "/ButtonClose");
		TestGame.Close(Tavern);
	}

	[Fact]
	public void ALieutenantIsSetInAHerosSlot()
	{
		OpenHeroInfo();
		Click(Info + "/Tabs/Lieutenant");
		Click(Info + "/Lieutenant/Slot0");
		// the list of the lieutenants no hero wears, the best first
		Click(Camera + "QHUI_LieutenantList(Clone)/ScrollView/Grid/item0000");
		Assert.True(RunUntil(() => DataManager.Instance.data_HeroTeam.mHasHeroList[101].lieutenantList.ContainsKey(7), 10), "no lieutenant on the hero");
		Assert.Equal("Zhou Cang", Text(Info + "/Lieutenant/Slot0/LabelName"));
		Assert.Equal("Defence:\n", Text(Info + "/Lieutenant/LabelAttr"));
		lock (game.host.state) Assert.Equal(2, game.player.heroEquipment[101][7]);
		// the lieutenant's info takes it off again
		Click(Info + "/Lieutenant/Slot0");
		Click(Camera + "QHUI_LieutenantInfo(Clone)/ButtonUnEquip");
		Assert.True(RunUntil(() => Text(Info + "/Lieutenant/Slot0/LabelName") == "", 10), "the lieutenant stays in the slot");
		Close(UITYPE.HEROINFO, Info);
		Close(UITYPE.HEROTEAM, Team);
	}

	[Fact]
	public void ABagUpdateClearsTheMergePicksAndTheirMarks()
	{
		OpenHeroInfo();
		Click(Info + "/Tabs/Lieutenant");
		Click(Info + "/Lieutenant/Slot0");
		Click(Camera + "QHUI_LieutenantList(Clone)/ScrollView/Grid/item0000");
		Assert.True(RunUntil(() => Text(Info + "/Lieutenant/Slot0/LabelName") == "Zhou Cang", 10), "no lieutenant in the slot");
		Click(Info + "/Lieutenant/Slot0");
		Click(Camera + "QHUI_LieutenantInfo(Clone)/ButtonLevelUp");
		// the merge screen offers the other lieutenant; a tap picks and marks it
		string merge = Camera + "QHUI_LevelUpLieutenant(Clone)";
		string row = merge + "/ScrollView/Grid/item0000";
		Click(row);
		Assert.NotNull(GameObject.Find(row + "/SpriteSelect"));
		// a supply box arrives, as a reward does: the picks are dropped, and so are their marks
		int boxes = Have(21002);
		lock (game.host.state) Servers.Mail.Grant(game.host.game.sessions.Find(s => s.player == game.player), new System.Collections.Generic.Dictionary<int, int> { { 21002, 1 } });
		Assert.True(RunUntil(() => Have(21002) == boxes + 1, 10), "no supply box");
		Assert.Null(GameObject.Find(row + "/SpriteSelect"));
		// so a tap picks it again
		Click(row);
		Assert.NotNull(GameObject.Find(row + "/SpriteSelect"));
		lock (game.host.state) Servers.Mail.Grant(game.host.game.sessions.Find(s => s.player == game.player), new System.Collections.Generic.Dictionary<int, int> { { 21002, -1 } });
		Assert.True(RunUntil(() => Have(21002) == boxes, 10), "the supply box stays");
		Click(merge + "/ButtonClose");
		Click(Info + "/Lieutenant/Slot0");
		Click(Camera + "QHUI_LieutenantInfo(Clone)/ButtonUnEquip");
		Assert.True(RunUntil(() => Text(Info + "/Lieutenant/Slot0/LabelName") == "", 10), "the lieutenant stays in the slot");
		Close(UITYPE.HEROINFO, Info);
		Close(UITYPE.HEROTEAM, Team);
	}

	[Fact]
	public void FragmentsPickedForThePoolFillItsSlot()
	{
		string pool = Camera + "QHUI_Pool(Clone)";
		string select = Camera + "QHUI_HeroSelect(Clone)";
		Click("CityMainAI(Clone)/gongnengjianzhu/16");
		// the selection opens on the player's hero fragments: Zhao Yun's
		Click(pool + "/Slots/Slot0");
		Click(select + "/ScrollView/Grid/FragItem0000");
		string count = Camera + "QHUI_ItemUsePool(Clone)";
		Click(count + "/ButtonIncrease");
		Assert.Equal("2/10", Text(count + "/LabelNum"));
		Click(count + "/ButtonUse");
		Click(select + "/ButtonOk");
		Assert.True(RunUntil(() => GameObject.Find(select) == null, 5), "the selection stays");
		Assert.Equal("1/6", Text(pool + "/LabelCount"));
		Assert.Equal("Head_410001", GameObject.Find(pool + "/Slots/Slot0/Item/SpriteIcon").GetComponent<UISprite>().spriteName);
		Assert.Equal("2", Text(pool + "/Slots/Slot0/Item/LabelNum"));
		// a tap on them takes them out of the pool
		Click(pool + "/Slots/Slot0/Item");
		Assert.Equal("0/6", Text(pool + "/LabelCount"));
		TestGame.Close(pool);
	}

	[Fact]
	public void FragmentsSentFromThePoolLeaveForItsPoints()
	{
		string pool = Camera + "QHUI_Pool(Clone)";
		string select = Camera + "QHUI_HeroSelect(Clone)";
		long points = DataManager.Instance.data_playerResource.GetResourceNum(106);
		Click("CityMainAI(Clone)/gongnengjianzhu/16");
		Click(pool + "/Slots/Slot0");
		Assert.True(RunUntil(() => Text(select + "/LabelResource") == points.ToString(), 5), "the balance shows " + Text(select + "/LabelResource"));
		Assert.Equal("0/" + fragments, Text(select + "/ScrollView/Grid/FragItem0000/LabelCount"));
		Click(select + "/ScrollView/Grid/FragItem0000");
		Click(Camera + "QHUI_ItemUsePool(Clone)/ButtonIncrease");
		Click(Camera + "QHUI_ItemUsePool(Clone)/ButtonUse");
		Click(select + "/ButtonOk");
		// sent: the two fragments leave the player's and the pool, each a point of resource 106
		Click(pool + "/ButtonResolve");
		Assert.True(RunUntil(() => Text(pool + "/LabelCount") == "0/6", 10), "the picks stay in the pool");
		lock (game.host.state) Assert.Equal(fragments - 2, game.player.heroFragments[ZhaoYunsFragments]);
		Click(pool + "/Slots/Slot0");
		Assert.True(RunUntil(() => Text(select + "/LabelResource") == (points + 2).ToString(), 5), "the balance shows " + Text(select + "/LabelResource"));
		Assert.Equal("0/" + (fragments - 2), Text(select + "/ScrollView/Grid/FragItem0000/LabelCount"));
		Click(select + "/ButtonClose");
		TestGame.Close(pool);
	}
}
