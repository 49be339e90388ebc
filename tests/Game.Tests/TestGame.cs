using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// What the tests that run the game share: frames, taps and a fresh StreamingAssets folder. The
/// client's statics (GameMain, UIManager, DataManager) live as long as the test process, so the
/// game is booted once, by GameSession.
/// </summary>
public static class TestGame
{
	public static string Root()
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.csproj"))) dir = Path.GetDirectoryName(dir);
		return dir;
	}

	public static bool RunUntil(Func<bool> done, float seconds)
	{
		Stopwatch clock = Stopwatch.StartNew();
		double last = 0;
		while (clock.Elapsed.TotalSeconds < seconds)
		{
			double now = clock.Elapsed.TotalSeconds;
			EngineLoop.Tick((float)(now - last));
			last = now;
			if (done()) return true;
			Thread.Sleep(10);
		}
		return false;
	}

	public static void Click(string path)
	{
		GameObject go = null;
		Assert.True(RunUntil(() => (go = GameObject.Find(path)) != null, 10), "no " + path);
		UICamera.Click(go);
	}

	/// <summary>
	/// A label's text; the language table's texts come with ideographic spaces.
	/// </summary>
	public static string Text(string path)
	{
		GameObject go = GameObject.Find(path);
		return go == null ? null : go.GetComponent<UILabel>().text.Replace('\u3000', ' ');
	}

	/// <summary>
	/// The row of a list whose LabelName is the name, or null.
	/// </summary>
	public static string Row(string grid, string name)
	{
		GameObject rows = GameObject.Find(grid);
		if (rows == null) return null;
		foreach (Transform row in rows.transform)
		{
			if (row.gameObject.activeSelf && Text(grid + row.name + "/LabelName") == name) return grid + row.name + "/";
		}
		return null;
	}

	/// <summary>
	/// How many of the item's template the client's bag holds.
	/// </summary>
	public static int Have(int templateId)
	{
		return DataManager.Instance.data_itemBag.GetNormalItemNum(templateId);
	}

	/// <summary>
	/// Types the text into the input once it shows.
	/// </summary>
	public static void TypeIn(string path, string text)
	{
		Assert.True(RunUntil(() => GameObject.Find(path) != null, 10), "no " + path);
		GameObject.Find(path).GetComponent<UIInput>().value = text;
	}

	/// <summary>
	/// The window's close button, and the window is gone.
	/// </summary>
	public static void Close(string window, string button = "ButtonClose")
	{
		Click(window + "/" + button);
		Assert.True(RunUntil(() => GameObject.Find(window) == null, 5), window + " stays");
	}

	/// <summary>
	/// A shop's buy button: the good shows bought, it joins the player's items (count of the item) and
	/// the price leaves the points (a resource), at the game server and as shown.
	/// </summary>
	public static void Buy(GameSession game, int resource, int price, int item, int count, string button, string bought)
	{
		long points;
		int had, shown = Have(item);
		lock (game.host.state)
		{
			points = game.player.resources[resource];
			game.player.items.TryGetValue(item, out had);
		}
		Click(button);
		Assert.True(RunUntil(() => GameObject.Find(bought) != null, 10), "not bought");
		lock (game.host.state)
		{
			Assert.Equal(points - price, game.player.resources[resource]);
			Assert.Equal(had + count, game.player.items[item]);
		}
		Assert.Equal(points - price, DataManager.Instance.data_playerResource.GetResourceNum(resource));
		Assert.Equal(shown + count, Have(item));
	}

	/// <summary>
	/// Whether a prompt with this text shows.
	/// </summary>
	public static bool Prompted(string text)
	{
		Transform prompts = GameObject.Find("QH UI Root/Camera/QHUI_SystemOperation(Clone)/QHUI_Prompt(Clone)").transform;
		for (int i = 0; i < prompts.childCount; i++)
		{
			Transform label = prompts.GetChild(i).Find("LabelContent");
			if (label != null && label.gameObject.activeInHierarchy && label.GetComponent<UILabel>().text.Replace('\u3000', ' ') == text) return true;
		}
		return false;
	}

	public static bool Tap(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go != null) UICamera.Click(go);
		return true;
	}

	/// <summary>
	/// The client reads its settings files once a process, so every test finds them from the start.
	/// </summary>
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void Settings()
	{
		Assets();
	}

	/// <summary>
	/// A fresh StreamingAssets folder (the config and the tables); returns the config file.
	/// </summary>
	public static string Assets()
	{
		string root = Root();
		string assets = Path.Combine(Path.GetTempPath(), "start-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(assets, "Configs"));
		File.Copy(Path.Combine(root, "002_AlleFen", "StreamingAssets", "Configs", "runtime.config"), Path.Combine(assets, "Configs", "runtime.config"));
		File.Copy(Path.Combine(root, "002_AlleFen", "StreamingAssets", "Configs", "game.config"), Path.Combine(assets, "Configs", "game.config"));
		File.Copy(Path.Combine(root, "002_AlleFen", "StreamingAssets", "Configs", "battle.config"), Path.Combine(assets, "Configs", "battle.config"));
		TableWriter.WriteAll(Path.Combine(root, "002_AlleFen", "TableData"), Path.Combine(assets, "Tables"));
		Application.streamingAssetsPath = assets;
		Application.persistentDataPath = Path.Combine(assets, "persistent");
		Directory.CreateDirectory(Application.persistentDataPath);
		return Path.Combine(assets, "Configs", "runtime.config");
	}
}

/// <summary>
/// One game for all the tests of the "game" collection: the server stand-ins on loopback, a player
/// in their state, and the client booted as scene "Main" would, logged in by the user's taps, in
/// the city.
/// </summary>
public class GameSession : IDisposable
{
	public const string Camera = "QH UI Root/Camera/";
	public readonly Servers.ServerHost host;
	public readonly Servers.Player player;

	public GameSession()
	{
		host = Servers.ServerHost.Start(TestGame.Assets());
		player = host.state.AddPlayer(host.state.AddAccount("tess", "pw"), 3, "Tess", 1, 1, "WEI");
		player.resources[1] = 10000;
		player.buildings[1] = 1;
		Servers.Mail.Give(player, new Servers.Letter { title = "Orders", sender = "General", content = "Hold the gate." });

		new GameObject("Main").AddComponent<GameBoot>();
		// the notice closes once its text has come
		Assert.True(TestGame.RunUntil(() => TestGame.Tap(Camera + "QHUI_Notice(Clone)/ButtonClose") && GameObject.Find(Camera + "QHUI_QHSDK(Clone)/InputAccount") != null, 10));
		TestGame.TypeIn(Camera + "QHUI_QHSDK(Clone)/InputAccount", "tess");
		TestGame.TypeIn(Camera + "QHUI_QHSDK(Clone)/InputPassword", "pw");
		TestGame.Click(Camera + "QHUI_QHSDK(Clone)/ButtonLogin");
		// the area list comes from the account server before the current area is shown
		Assert.True(TestGame.RunUntil(() => { GameObject area = GameObject.Find(Camera + "QHUI_SelectArea(Clone)/CurArea/LabelCurrentArea"); return area != null && area.GetComponent<UILabel>().text.Length > 0; }, 10));
		TestGame.Click(Camera + "QHUI_SelectArea(Clone)/CurArea/ButtonEnterGame");
		bool city = TestGame.RunUntil(() => SceneManager.Instance.currentScene == SCENETYPE.MAINCITY && !UIManager.Instance.IsLoading() && GameObject.Find("QHUI_Loading(Clone)") == null, 30);
		Assert.True(city, "no city: scene " + SceneManager.Instance.currentScene + ", loading " + UIManager.Instance.IsLoading() + ", loading screen " + (GameObject.Find("QHUI_Loading(Clone)") != null) + ", player " + DataManager.Instance.data_player.name);
	}

	public void Dispose()
	{
		host.Dispose();
	}
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<GameSession>
{
}
