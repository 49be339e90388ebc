using AlleFen;
using UnityEngine;
using Xunit;
using soldaNia.mProject.chatServer.protos;
using static TestGame;

/// <summary>
/// The chat job: after login the player opens the chat window from the city, types a line and sends
/// it; the chat server hands it back and the window lists it.
/// </summary>
public class ChatTests
{
	const string Window = "QH UI Root/Camera/QHUI_Chat(Clone)";

	[Fact]
	public void ALineSentComesBackAndIsListed()
	{
		using (Servers.ServerHost host = Servers.ServerHost.Start(Assets()))
		{
			host.state.AddPlayer(host.state.AddAccount("cai", "pw"), 3, "Cai", 1, 1, "WU");

			Boot();
			Assert.True(RunUntil(() => Tap("QH UI Root/Camera/QHUI_Notice(Clone)/ButtonClose") && GameObject.Find("QH UI Root/Camera/QHUI_QHSDK(Clone)/InputAccount") != null, 10));
			GameObject.Find("QH UI Root/Camera/QHUI_QHSDK(Clone)/InputAccount").GetComponent<UIInput>().value = "cai";
			GameObject.Find("QH UI Root/Camera/QHUI_QHSDK(Clone)/InputPassword").GetComponent<UIInput>().value = "pw";
			Click("QH UI Root/Camera/QHUI_QHSDK(Clone)/ButtonLogin");
			Assert.True(RunUntil(() => { GameObject area = GameObject.Find("QH UI Root/Camera/QHUI_SelectArea(Clone)/CurArea/LabelCurrentArea"); return area != null && area.GetComponent<UILabel>().text.Length > 0; }, 10));
			Click("QH UI Root/Camera/QHUI_SelectArea(Clone)/CurArea/ButtonEnterGame");
			Assert.True(RunUntil(() => DataManager.Instance.data_player.name == "Cai", 20), "no player data from the game server");

			Click("QH UI Root/Camera/QHUI_CityMain(Clone)/ButtonChat");
			// the window has started once its send button is labelled
			Assert.True(RunUntil(() => { GameObject send = GameObject.Find(Window + "/ButtonSend/LabelSend"); return send != null && send.GetComponent<UILabel>().text.Length > 0; }, 10));
			GameObject.Find(Window + "/Input").GetComponent<UIInput>().value = "hello from Cai";
			Click(Window + "/ButtonSend");

			QHList<ChatInfo> lines = DataManager.Instance.data_chat.normalChatList;
			Assert.True(RunUntil(() => lines.Count > 0 && lines[lines.Count - 1].content == "hello from Cai", 10), "the line did not come back");
			Assert.Equal("Cai", lines[lines.Count - 1].name);
			Assert.Equal(Cm_Chat.ChatType.WORLD, lines[lines.Count - 1].mType);
			Assert.Single(lines.FindAll(l => l.content == "hello from Cai"));
			Transform container = GameObject.Find(Window + "/ScrollView/Container").transform;
			QHUI_ChatItem listed = container.GetChild(container.childCount - 1).GetComponent<QHUI_ChatItem>();
			Assert.True(listed.gameObject.activeInHierarchy);
			Assert.Equal("hello from Cai", listed.labelContent.text);
			Assert.Equal("Cai", listed.labelName.text);
			Assert.Equal(string.Empty, GameObject.Find(Window + "/Input").GetComponent<UIInput>().value);
		}
	}
}
