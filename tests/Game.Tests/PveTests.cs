using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The campaign job: the stage window's battle button opens the hero choice, the start button
/// asks the game server, the stage's battle is made and played, and its outcome goes back to the
/// server, which keeps the stars and pays the stage's money.
/// </summary>
[Collection("game")]
public class PveTests
{
	readonly GameSession game;

	public PveTests(GameSession game)
	{
		this.game = game;
	}

	const string Stage = "QH UI Root/Camera/QHUI_StageContent(Clone)";
	const string Heroes = "QH UI Root/Camera/QHUI_Pve_SelectHero(Clone)";

	[Fact]
	public void AStageBattleIsFoughtAndItsOutcomeReachesTheServer()
	{
		Servers.Player player = game.player;
		Assert.True(RunUntil(() => DataManager.Instance.data_HeroTeam.mHasHeroList.ContainsKey(101), 10), "the server sent no hero");
		long money = player.resources[1];
		// the first stage of the chapter is open after login; the stage window as the mission list opens it
		Assert.True(RunUntil(() => DataManager.Instance.sData_Pve.ChapterMap.ContainsKey(101), 10), "no open chapter");
		Assert.Equal(new[] { 101001 }, DataManager.Instance.sData_Pve.ChapterMap[101].StageMap.keyList.ToArray());
		Assert.True(RunUntil(() => UIManager.Instance.OpenUIWindow(UITYPE.PVE_STAGE), 10));
		UIManager.Instance.GetWindowScript<QHUI_StageContent>(UITYPE.PVE_STAGE).SetData(101001, InstanceType.Normal);
		Assert.StartsWith("Zhuo", GameObject.Find(Stage + "/LabelTitle").GetComponent<UILabel>().text);

		Click(Stage + "/ButtonGotoBattle");
		Click(Heroes + "/HeroList/Grid/Hero_0000");
		Click(Heroes + "/ButtonStartBattle");
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.BATTLE, 10), "no battle");
		Assert.True(RunUntil(() => player.stageStars.ContainsKey(101001), 60), "no outcome at the server");
		// the won stage has its stars in the client's campaign data, and the next stage is open
		Assert.True(RunUntil(() => DataManager.Instance.sData_Pve.ChapterMap[101].StageMap.ContainsKey(101002), 10), "the next stage did not open");
		Assert.Equal(player.stageStars[101001], DataManager.Instance.sData_Pve.ChapterMap[101].StageMap[101001].MaxStarLevel);
		Assert.True(player.stageStars[101001] > 0);
		Assert.Equal(money + 100, player.resources[1]);
		Assert.True(RunUntil(() => DataManager.Instance.data_playerResource.GetResourceNum(1) == money + 100, 10));

		// back to the city, as the result window's continue does, for the other tests of the game
		SceneManager.Instance.ChangeSceneToCityMain();
		Assert.True(RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.MAINCITY && !UIManager.Instance.IsLoading() && GameObject.Find(GameSession.Camera + "QHUI_CityMain(Clone)") != null, 30), "not back in the city");
	}
}
