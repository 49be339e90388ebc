using System;
using System.Net.Sockets;
using AlleFen;
using UnityEngine;
using Xunit;
using soldaNia.mProject.chatServer.protos;
using static TestGame;

/// <summary>
/// The chat jobs: after login the player opens the chat window from the city, types a line and sends
/// it; the chat server hands it back and the window lists it. A tap on another player's line opens
/// his tip, whose private chat reaches him while he is online and prompts once he is not.
/// </summary>
[Collection("game")]
public class ChatTests
{
	readonly GameSession game;

	public ChatTests(GameSession game)
	{
		this.game = game;
	}

	const string Window = "QH UI Root/Camera/QHUI_Chat(Clone)";

	static void Open()
	{
		Click("QH UI Root/Camera/QHUI_CityMain(Clone)/ButtonChat");
		// the window has started once its send button is labelled
		Assert.True(RunUntil(() => { GameObject send = GameObject.Find(Window + "/ButtonSend/LabelSend"); return send != null && send.GetComponent<UILabel>().text.Length > 0; }, 10));
	}

	/// <summary>
	/// Another player in the game server's state, by code, with a world line said before the chat opens.
	/// </summary>
	public static Servers.Player Speaker(Servers.State state, string account, string name, string text)
	{
		lock (state)
		{
			Servers.Player p = state.AddPlayer(state.AddAccount(account, "pw"), 3, name, 1, 1, "WEI");
			Sm_Chat_Pojo said = new Sm_Chat_Pojo { type = Cm_Chat.ChatType.WORLD, id = Servers.TcpServer.Bytes(p.id), name = Servers.TcpServer.Bytes(name), content = Servers.TcpServer.Bytes(text), serverId = 3 };
			state.chats.Add(new Servers.Chat.Line { from = p, pojo = said, seq = state.chats.Count > 0 ? state.chats[state.chats.Count - 1].seq + 1 : 1 });
			return p;
		}
	}

	/// <summary>
	/// The open chat's line of that player, once it is listed.
	/// </summary>
	public static QHUI_ChatItem LineOf(Servers.Player p)
	{
		QHUI_ChatItem line = null;
		Assert.True(RunUntil(() => (line = Array.Find(GameObject.Find(Window + "/ScrollView/Container")?.GetComponentsInChildren<QHUI_ChatItem>() ?? new QHUI_ChatItem[0], i => i.mData.playerId == p.id)) != null, 10), p.name + "'s line is not listed");
		return line;
	}

	[Fact]
	public void ALineSentComesBackAndIsListed()
	{
		Open();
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

	[Fact]
	public void ALeagueLineSentOnTheLeagueTabComesBackAndIsListed()
	{
		Open();
		Click(Window + "/TabSociaty");
		TypeIn(Window + "/Input", "hello league");
		Click(Window + "/ButtonSend");

		QHList<ChatInfo> lines = DataManager.Instance.data_chat.sociatyChatList;
		Assert.True(RunUntil(() => lines.Count > 0 && lines[lines.Count - 1].content == "hello league", 10), "the league line was not sent");
		Assert.Equal(Cm_Chat.ChatType.SOCIETY, lines[lines.Count - 1].mType);
		Transform container = GameObject.Find(Window + "/ScrollView/Container").transform;
		Assert.Contains(container.GetComponentsInChildren<QHUI_ChatItem>(), i => i.labelContent.text == "hello league");
		Assert.True(UIManager.Instance.CloseUIWindow(UITYPE.CHAT));
	}

	[Fact]
	public void APrivateLineToAPlayerTappedInTheChatReachesHimAndPromptsOnceHeIsGone()
	{
		Servers.State state = game.host.state;
		Servers.Player kit = Speaker(state, "kit", "Kit", "hello from Kit");
		// Kit online: a second link to the chat server, known there as his
		TcpClient link = new TcpClient("127.0.0.1", state.chatPort) { ReceiveTimeout = 10000 };
		Assert.True(RunUntil(() => { lock (state) { Servers.Session s = game.host.chat.sessions.Find(x => x.player == null); if (s != null) s.player = kit; return s != null; } }, 10), "no link for Kit");
		Open();
		UICamera.Click(LineOf(kit).gameObject);
		Assert.Equal("Kit", Text(Window + "/Tips/LabelPlayerName"));
		Click(Window + "/Tips/ButtonReport");
		Assert.True(Prompted("The player is reported"));
		Click(Window + "/Tips/ButtonPrivate");
		Assert.Equal("To Kit", Text(Window + "/LabelInputDesc"));
		TypeIn(Window + "/Input", "hi Kit");
		Click(Window + "/ButtonSend");
		QHList<ChatInfo> lines = DataManager.Instance.data_chat.privateChatList;
		Assert.True(RunUntil(() => lines.Count > 0 && lines[lines.Count - 1].content == "hi Kit", 10), "the private line did not come back");
		ushort msgId;
		Sm_Chat heard = Servers.TcpServer.Parse<Sm_Chat>(new Servers.Session(game.host.chat, link).Read(out msgId));
		Assert.Equal(755, msgId);
		Assert.Contains(heard.chats, c => c.type == Cm_Chat.ChatType.PRIVATE && Servers.TcpServer.Str(c.content) == "hi Kit");
		Assert.DoesNotContain(DataManager.Instance.data_chat.normalChatList, c => c.content == "hi Kit");

		// Kit gone: the next private line is not sent, the code prompts
		link.Close();
		Assert.True(RunUntil(() => { lock (state) return game.host.chat.sessions.Find(x => x.player == kit) == null; }, 10), "Kit's link stays");
		Assert.True(RunUntil(() => Text(Window + "/ButtonSend/LabelSend") == "Send", 10), "the private line's wait does not end");
		TypeIn(Window + "/Input", "still there");
		Click(Window + "/ButtonSend");
		Assert.True(RunUntil(() => Prompted("The player is offline"), 10), "no prompt for a player offline");
		Assert.Equal("hi Kit", lines[lines.Count - 1].content);
		Assert.True(UIManager.Instance.CloseUIWindow(UITYPE.CHAT));
	}
}
