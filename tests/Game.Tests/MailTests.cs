using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The mail job: after login the mailbox of the city opens the mail window, which lists the player's mails from the game server's state
/// (the welcome mail a new player is given, and a text mail); reading one marks it read on the
/// server, taking the welcome mail's attachment adds its money and items to the player.
/// </summary>
[Collection("game")]
public class MailTests
{
	readonly GameSession game;

	public MailTests(GameSession game)
	{
		this.game = game;
	}

	const string Camera = "QH UI Root/Camera/";
	const string List = Camera + "QHUI_Mail(Clone)/ScrollView/Grid/";

	[Fact]
	public void TheMailWindowListsReadsAndTakesTheWelcomeAttachment()
	{
		Servers.ServerHost host = game.host;
		Servers.Player player = game.player;
		Assert.True(RunUntil(() => DataManager.Instance.data_Mail.GetMailListData().Count == 2, 10), "no mails from the game server");
		Click("CityMainAI(Clone)/gongnengjianzhu/19");
		Assert.True(RunUntil(() => GameObject.Find(List + "MailItem0001") != null, 10), "no mail list");
		Assert.Equal("Welcome, my lord", Text(List + "MailItem0000/LabelTitle"));
		Assert.Equal("image_Email_02", GameObject.Find(List + "MailItem0000/SpriteIcon").GetComponent<UISprite>().spriteName);
		Assert.Equal("From: General", Text(List + "MailItem0001/LabelSender"));

		Click(List + "MailItem0001");
		Assert.True(RunUntil(() => DataManager.Instance.data_Mail.GetMailListData().Count == 2 && DataManager.Instance.data_Mail.GetMailListData()[1].hasRead, 10), "the mail was not read");
		lock (host.state) Assert.True(player.mails[1].read);
		Assert.Equal("Hold the gate.", Text(Camera + "QHUI_TextMail(Clone)/ScrollView/LabelContent"));
		Assert.Equal("image_Email_01", GameObject.Find(List + "MailItem0001/SpriteIcon").GetComponent<UISprite>().spriteName);
		Click(Camera + "QHUI_TextMail(Clone)/ButtonOk");

		Click(List + "MailItem0000");
		string window = Camera + "QHUI_AttachmentMail(Clone)/";
		Assert.True(RunUntil(() => GameObject.Find(window + "Attachments/ItemGrid/Item(Clone)") != null, 10), "no attachment window");
		Assert.Equal("1000", Text(window + "Attachments/ResourceGrid/0001/LabelCount"));
		Assert.Equal("5", Text(window + "Attachments/ItemGrid/Item(Clone)/LabelNum"));
		int money = DataManager.Instance.data_playerResource.GetResourceNum(1);
		Click(window + "ButtonOk");
		Assert.True(RunUntil(() => DataManager.Instance.data_Mail.GetMailListData().Count == 1 && DataManager.Instance.data_itemBag.GetNormalItemNum(21001) == 5, 10), "the attachment was not taken");
		Assert.Equal(money + 1000, DataManager.Instance.data_playerResource.GetResourceNum(1));
		Assert.Null(GameObject.Find(List + "MailItem0001"));
		lock (host.state)
		{
			Assert.Single(player.mails);
			Assert.Equal(money + 1000, player.resources[1]);
			Assert.Equal(5, player.items[21001]);
		}
		Click(Camera + "QHUI_Mail(Clone)/ButtonClose");
		Assert.True(RunUntil(() => GameObject.Find(Camera + "QHUI_Mail(Clone)") == null, 5), "the mail window stays");
	}
}
