using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The start as the player runs it: the boot object of scene "Main", frames, the user's taps, and
/// the server stand-ins on loopback.
/// </summary>
public class StartTests
{
	static string Root()
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.csproj"))) dir = Path.GetDirectoryName(dir);
		return dir;
	}

	static bool RunUntil(Func<bool> done, float seconds)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (clock.Elapsed.TotalSeconds < seconds)
		{
			EngineLoop.Tick(0.05f);
			if (done()) return true;
			Thread.Sleep(10);
		}
		return false;
	}

	static void Click(string path)
	{
		GameObject go = null;
		Assert.True(RunUntil(() => (go = GameObject.Find(path)) != null, 10), "no " + path);
		UICamera.Click(go);
	}

	static bool Tap(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go != null) UICamera.Click(go);
		return true;
	}

	[Fact]
	public void BootReachesTheGameServerLoginAndKeepsThePlayerItSent()
	{
		string root = Root();
		string assets = Path.Combine(Path.GetTempPath(), "start-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(assets, "Configs"));
		File.Copy(Path.Combine(root, "002_AlleFen", "StreamingAssets", "Configs", "runtime.config"), Path.Combine(assets, "Configs", "runtime.config"));
		TableWriter.WriteAll(Path.Combine(root, "002_AlleFen", "TableData"), Path.Combine(assets, "Tables"));
		Application.streamingAssetsPath = assets;
		Application.persistentDataPath = Path.Combine(assets, "persistent");
		Directory.CreateDirectory(Application.persistentDataPath);

		using (Servers.ServerHost host = Servers.ServerHost.Start(Path.Combine(assets, "Configs", "runtime.config")))
		{
			Servers.Account account = host.state.AddAccount("ann", "pw");
			host.state.AddPlayer(account, 3, "Ann", 1, 1, "SHU");

			new GameObject("Main").AddComponent<GameBoot>();
			// the notice closes once its text has come
			Assert.True(RunUntil(() => Tap("QH UI Root/Camera/QHUI_Notice(Clone)/ButtonClose") && GameObject.Find("QH UI Root/Camera/QHUI_QHSDK(Clone)/InputAccount") != null, 10));
			GameObject.Find("QH UI Root/Camera/QHUI_QHSDK(Clone)/InputAccount").GetComponent<UIInput>().value = "ann";
			GameObject.Find("QH UI Root/Camera/QHUI_QHSDK(Clone)/InputPassword").GetComponent<UIInput>().value = "pw";
			Click("QH UI Root/Camera/QHUI_QHSDK(Clone)/ButtonLogin");
			// the area list comes from the account server before the current area is shown
			Assert.True(RunUntil(() => { GameObject area = GameObject.Find("QH UI Root/Camera/QHUI_SelectArea(Clone)/CurArea/LabelCurrentArea"); return area != null && area.GetComponent<UILabel>().text.Length > 0; }, 10));
			Click("QH UI Root/Camera/QHUI_SelectArea(Clone)/CurArea/ButtonEnterGame");

			Assert.True(RunUntil(() => DataManager.Instance.data_player.name == "Ann", 20), "no player data from the game server");
			Assert.Equal(1, DataManager.Instance.data_player.level);
		}
	}
}
