/*
 * Drives the client's player windows by their scene paths, then checks what the client holds in
 * DataManager and what the game server holds under a lock on host.state. The tests share one
 * GameSession through the "game" collection, so each puts things back as it found them: the name
 * returns to Tess, the blocked player is removed from the blacklist, and the GM permission and
 * editor flag are turned off again. CloseInfo waits for the city's head label before a test goes
 * on, so later clicks find the city.
 */
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The player's own windows, from the city: the head button opens the player's info, whose rename
/// (checked by the client, then answered by the game server), head and gift code change what the
/// city shows; the chat puts a player on the blacklist.
/// </summary>
[Collection("game")]
public class PlayerInfoTests
{
	/// <summary>
	/// The shared session; its host.state is locked before the server's player fields are read, so
	/// the reads do not race the server.
	/// </summary>
	readonly GameSession game;

	public PlayerInfoTests(GameSession game)
	{
		this.game = game;
	}

	const string Camera = "QH UI Root/Camera/";
	const string City = Camera + "QHUI_CityMain(Clone)/";
	const string Info = Camera + "QHUI_PlayerInfo(Clone)/";
	const string RenameWindow = Camera + "QHUI_ChangeName(Clone)/";

	/// <summary>
	/// Waits both for the info window to go away and for the city's head label to exist, because
	/// the city is what the next step reads or clicks.
	/// </summary>
	static void CloseInfo()
	{
		Click(Info + "ButtonClose");
		Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_PlayerInfo(Clone)") == null && GameObject.Find(City + "Head/LabelName") != null, 10), "the player's info stays");
	}

	/// <summary>
	/// Needs the info window to be open; it returns only once the rename window has closed.
	/// </summary>
	static void Rename(string name)
	{
		Click(Info + "ButtonChangeName");
		TypeIn(RenameWindow + "InputName", name);
		Click(RenameWindow + "ButtonConfirm");
		Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_ChangeName(Clone)") == null, 10), "the rename window stays");
	}

	[Fact]
	public void ARenameChangesTheNameTheCityShows()
	{
		Click(City + "Head/ButtonHead");
		Rename("Tessa");
		Assert.Equal("Tessa", Text(Info + "LabelPlayerName"));
		lock (game.host.state) Assert.Equal("Tessa", game.player.name);
		CloseInfo();
		Assert.True(RunUntil(() => Text(City + "Head/LabelName") == "Tessa", 10), "the city shows " + Text(City + "Head/LabelName"));

		// the other tests know the player as Tess
		Click(City + "Head/ButtonHead");
		// The name is set back, since the other tests and the blocked-name test expect Tess.
		Rename("Tess");
		CloseInfo();
	}

	[Fact]
	public void AnEmptyOrBlockedNameIsRefusedByTheClient()
	{
		Click(City + "Head/ButtonHead");
		Click(Info + "ButtonChangeName");
		// An empty input is refused first; a blocked word is refused next, and in both cases the
		// window stays open and the server's name is unchanged.
		Click(RenameWindow + "ButtonConfirm");
		Assert.True(RunUntil(() => Prompted("Type a name first"), 5), "no prompt for an empty name");
		TypeIn(RenameWindow + "InputName", "bigfool");
		Click(RenameWindow + "ButtonConfirm");
		Assert.True(RunUntil(() => Prompted("The name holds a word that is not allowed"), 5), "no prompt for a blocked word");
		Assert.NotNull(GameObject.Find(Camera + "QHUI_ChangeName(Clone)"));
		lock (game.host.state) Assert.Equal("Tess", game.player.name);
		Click(RenameWindow + "ButtonClose");
		CloseInfo();
	}

	[Fact]
	public void APickedHeadIsTheCitysHead()
	{
		Click(City + "Head/ButtonHead");
		Click(Info + "ButtonChangeHead");
		Click(Camera + "QHUI_ChangeHead(Clone)/GridHead/Head0002");
		Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_ChangeHead(Clone)") == null, 10), "the head window stays");
		// The picked grid item Head0002 becomes the info sprite "Head0002" and the server's iconId
		// 2.
		Assert.Equal("Head0002", GameObject.Find(Info + "SpriteHead").GetComponent<UISprite>().spriteName);
		lock (game.host.state) Assert.Equal(2, game.player.iconId);
		CloseInfo();
		Assert.True(RunUntil(() => GameObject.Find(City + "Head/ButtonHead").GetComponent<UISprite>().spriteName == "Head0002", 10), "the city's head is not the one picked");
	}

	[Fact]
	public void AGiftCodeGivesItsMoney()
	{
		int money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		Click(City + "Head/ButtonHead");
		Click(Info + "ButtonExchange");
		TypeIn(Camera + "QHUI_ExchangePackage(Clone)/InputCode", "WELCOME");
		Click(Camera + "QHUI_ExchangePackage(Clone)/ButtonExchange");
		Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_ExchangePackage(Clone)") == null, 10), "the gift code window stays");
		// The prompt is checked right away, without waiting, once the gift window has closed.
		Assert.True(Prompted("The gift is yours"));
		Assert.Equal(money + 2000, DataManager.Instance.data_playerResource.GetResourceNum(1));
		lock (game.host.state) Assert.Equal(money + 2000, game.player.resources[1]);
		CloseInfo();
		Assert.True(RunUntil(() => Text(City + "Resources/Money/Label") == (money + 2000).ToString(), 10), "the city shows " + Text(City + "Resources/Money/Label"));
	}

	[Fact]
	public void APlayerTappedInTheChatGoesOnTheBlacklist()
	{
		// The chat line of this speaker is tapped through UICamera directly, which opens the
		// player tips for Gil.
		Servers.Player gil = ChatTests.Speaker(game.host.state, "gil", "Gil", "hello from Gil");
		Click(City + "ButtonChat");
		UICamera.Click(ChatTests.LineOf(gil).gameObject);
		Assert.Equal("Gil", Text(Camera + "QHUI_Chat(Clone)/Tips/LabelPlayerName"));
		Click(Camera + "QHUI_Chat(Clone)/Tips/ButtonShield");
		Assert.True(Prompted("The player is blocked"));
		Assert.Contains(DataManager.Instance.data_chat.GetChatBlackList(), c => c.playerId == gil.id);
		// Removes Gil from the blacklist again so later tests start without him.
		DataManager.Instance.data_chat.DeleBlackList(gil.id);
		Assert.True(UIManager.Instance.CloseUIWindow(UITYPE.CHAT));
	}

	[Fact]
	public void TheFunctionListShowsTheLevelEachFunctionOpensAt()
	{
		// The arrow opens the city's function list; the second click on it closes the list again,
		// which the test waits for.
		Click(City + "FuncList/ButtonBRArrow");
		Click(City + "FuncList/GridHorizontal/ButtonFunction");
		string list = Camera + "QHUI_FunctionList(Clone)/";
		Assert.True(RunUntil(() => GameObject.Find(list + "Grid/Function0001") != null, 10), "no function list");
		Assert.Equal("Arena", Text(list + "Grid/Function0000/LabelName"));
		Assert.Equal("Opens at Lv.10", Text(list + "Grid/Function0000/LabelOpenLevel"));
		Assert.Equal("Trial Tower", Text(list + "Grid/Function0001/LabelName"));
		Click(list + "ButtonClose");
		Click(City + "FuncList/ButtonBRArrow");
		Assert.True(RunUntil(() => GameObject.Find(City + "FuncList/GridHorizontal/ButtonFunction") == null, 5), "the city's function list stays open");
	}

	[Fact]
	public void TheGmWindowsMoneyCommandRaisesTheMoneyShown()
	{
		// GM permission (the chat's "@gm on") shows the city's GM button in the Unity editor only
		Application.isEditor = true;
		DataManager.Instance.data_gmandchat.OpenGMPermission();
		int money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		string gm = Camera + "QHUI_GMWindow(Clone)/";
		Click(City + "ButtonGM");
		Assert.True(RunUntil(() => GameObject.Find(gm + "Commands/Grid/Command0000") != null, 10), "no GM commands");
		Assert.Equal("Money", Text(gm + "Commands/Grid/Command0000/Label"));
		// Param1 holds the amount that the Money command adds; 5000 here is checked on the client,
		// on the server and in the city's label.
		TypeIn(gm + "Param1", "5000");
		Click(gm + "Commands/Grid/Command0000");
		Assert.True(RunUntil(() => DataManager.Instance.data_playerResource.GetResourceNum(1) == money + 5000, 10), "the money did not rise");
		lock (game.host.state) Assert.Equal(money + 5000, game.player.resources[1]);
		Click(gm + "ButtonClose");
		Assert.True(RunUntil(() => Text(City + "Resources/Money/Label") == (money + 5000).ToString(), 10), "the city does not show the money");
		// Both flags go back to off so later tests do not see the GM button.
		DataManager.Instance.data_gmandchat.CloseGMPermission();
		Application.isEditor = false;
	}
}
