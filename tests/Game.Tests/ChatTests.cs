using AlleFen;
using UnityEngine;
using Xunit;
using soldaNia.mProject.chatServer.protos;
using static TestGame;

/// <summary>
/// The chat job: after login the player opens the chat window from the city, types a line and sends
/// it; the chat server hands it back and the window lists it.
/// </summary>
[Collection("game")]
public class ChatTests
{
	const string Window = "QH UI Root/Camera/QHUI_Chat(Clone)";

	[Fact]
	public void ALineSentComesBackAndIsListed()
	{
		Click("QH UI Root/Camera/QHUI_CityMain(Clone)/ButtonChat");
		// the window has started once its send button is labelled
		Assert.True(RunUntil(() => { GameObject send = GameObject.Find(Window + "/ButtonSend/LabelSend"); return send != null && send.GetComponent<UILabel>().text.Length > 0; }, 10));
		GameObject.Find(Window + "/Input").GetComponent<UIInput>().value = "hello from Tess";
		Click(Window + "/ButtonSend");

		QHList<ChatInfo> lines = DataManager.Instance.data_chat.normalChatList;
		Assert.True(RunUntil(() => lines.Count > 0 && lines[lines.Count - 1].content == "hello from Tess", 10), "the line did not come back");
		Assert.Equal("Tess", lines[lines.Count - 1].name);
		Assert.Equal(Cm_Chat.ChatType.WORLD, lines[lines.Count - 1].mType);
		Assert.Single(lines.FindAll(l => l.content == "hello from Tess"));
		Transform container = GameObject.Find(Window + "/ScrollView/Container").transform;
		QHUI_ChatItem listed = container.GetChild(container.childCount - 1).GetComponent<QHUI_ChatItem>();
		Assert.True(listed.gameObject.activeInHierarchy);
		Assert.Equal("hello from Tess", listed.labelContent.text);
		Assert.Equal("Tess", listed.labelName.text);
		Assert.Equal(string.Empty, GameObject.Find(Window + "/Input").GetComponent<UIInput>().value);
		Assert.True(UIManager.Instance.CloseUIWindow(UITYPE.CHAT));
	}
}
