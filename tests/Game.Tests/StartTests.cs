using System;
using UnityEngine;
using Xunit;
using static TestGame;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The start as the player runs it: the boot object of scene "Main", frames, the user's taps, and
/// the server stand-ins on loopback.
/// </summary>
public class StartTests
{
	[Fact]
	public void BootReachesTheGameServerLoginAndKeepsThePlayerItSent()
	{
		using (Servers.ServerHost host = Servers.ServerHost.Start(Assets()))
		{
			Servers.Account account = host.state.AddAccount("ann", "pw");
			host.state.AddPlayer(account, 3, "Ann", 1, 1, "SHU");

			Boot();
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
