// Stands in for the game server's mail box: mail 320 -> 321 (SYNC, READ, GET_ATTACHMENT), each player's mails in the
// state; the welcome mail (with an attachment) a new player is given; the list is sent after login. Every 321 carries the
// mails left. Taking an attachment adds its resources (ids below 1000, 171) and items (plain cells, 160) to the player.
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public class Letter
	{
		public long id, sendTime;
		public int templateId;
		public string title, sender, content;
		public bool read;
		// item template or resource id: count
		public readonly Dictionary<int, int> attachments = new Dictionary<int, int>();
	}

	public static class Mail
	{
		// the Mail table row of the welcome mail, and what it gives: money, an iron ore item
		public const int WelcomeTemplate = 1;
		public static readonly int[,] WelcomeAttachments = { { 1, 1000 }, { 21001, 5 } };

		public static void Register(TcpServer server)
		{
			server.On(320, (s, body) => { if (Game.Online(s, 320)) Answer(s, TcpServer.Parse<Cm_Mail>(body)); });
		}

		public static Letter Give(Player player, Letter letter)
		{
			letter.id = player.mails.Count == 0 ? 1 : player.mails[player.mails.Count - 1].id + 1;
			letter.sendTime = State.Now();
			player.mails.Add(letter);
			return letter;
		}

		public static void Welcome(Player player)
		{
			Letter letter = new Letter { templateId = WelcomeTemplate };
			for (int i = 0; i < WelcomeAttachments.GetLength(0); i++)
			{
				letter.attachments[WelcomeAttachments[i, 0]] = WelcomeAttachments[i, 1];
			}
			Give(player, letter);
		}

		public static void Sync(Session s)
		{
			s.Send(321, Reply(s.player, Sm_Mail.Action.SYNC, 0));
		}

		static void Answer(Session s, Cm_Mail req)
		{
			Player player = s.player;
			Letter letter = player.mails.Find(m => m.id == req.id);
			int result = 0;
			if (req.action == Cm_Mail.Action.READ)
			{
				if (letter == null) result = 1;
				else letter.read = true;
			}
			else if (req.action == Cm_Mail.Action.GET_ATTACHMENT)
			{
				if (letter == null || letter.attachments.Count == 0) result = 1;
				else Take(s, letter);
			}
			Log.Line("game", "<- 320 " + req.action + " " + req.id + ": " + result);
			s.Send(321, Reply(player, (Sm_Mail.Action)req.action, result));
		}

		static void Take(Session s, Letter letter)
		{
			s.player.mails.Remove(letter);
			Grant(s, letter.attachments);
		}

		/// <summary>
		/// Adds resources (ids below 1000, 171) and items (plain cells, 160) to the player; missions' rewards too.
		/// </summary>
		public static void Grant(Session s, Dictionary<int, int> gifts)
		{
			Player player = s.player;
			Sm_ResourcePoint resources = new Sm_ResourcePoint { action = Sm_ResourcePoint.Action.SM_ACTION_UPDATE };
			Sm_ItemBag items = new Sm_ItemBag { action = Sm_ItemBag.Action.SYNC_PART };
			foreach (KeyValuePair<int, int> a in gifts)
			{
				if (a.Key < 1000) Bag.Pay(player, a.Key, a.Value, resources);
				else Bag.Add(player, a.Key, a.Value, items);
			}
			Bag.Send(s, resources, items);
		}

		static Sm_Mail Reply(Player player, Sm_Mail.Action action, int result)
		{
			Sm_Mail reply = new Sm_Mail { action = action, resultCode = result };
			foreach (Letter letter in player.mails)
			{
				Sm_Mail_Pojo mail = new Sm_Mail_Pojo { id = letter.id, sendTime = letter.sendTime, hasRead = letter.read };
				if (letter.templateId > 0)
				{
					mail.type = Sm_Mail_Pojo.MailType.TEMPLATE;
					mail.mailTemplateId = letter.templateId;
				}
				else
				{
					mail.type = Sm_Mail_Pojo.MailType.SERVER;
					mail.title = TcpServer.Bytes(letter.title);
					mail.senderName = TcpServer.Bytes(letter.sender);
					mail.content = TcpServer.Bytes(letter.content);
				}
				foreach (KeyValuePair<int, int> a in letter.attachments)
				{
					mail.attachments.Add(new Sm_Mail_Attachment_Pojo { itemTemplateId = a.Key, count = a.Value });
				}
				reply.mails.Add(mail);
			}
			return reply;
		}
	}
}
