/*
 * Holds the client chat state: capped lists of public, guild (SOCIETY) and private messages,
 * unread counters, per-channel send cooldowns and a blacklist of player ids. SetData takes
 * incoming server chats, drops blacklisted senders and appends each message to its channel list.
 * The private list and the blacklist are kept as JSON arrays of ChatInfo in player preferences;
 * InitPrivateChat and InitBlackList load them, while SavePrivateChat and the blacklist edits write
 * them. The cooldown getters compare the public send-time fields, which callers set, against
 * Time.realtimeSinceStartup.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.chatServer.protos;
using System.Text;
using System.Collections.Generic;


public class SData_Chat
{
    /// <summary>
    /// Each counter is incremented for every message SetData adds to its channel; nothing in this
    /// class resets them.
    /// </summary>
    public int newNormalChatNum = 0;
    public int newSociatyChatNum = 0;
    public int newPrivateChatNum = 0;

    public int countryChatFreeNum = 0;

    public ChatInfo currentPrivateChatTarget;

    public QHList<ChatInfo> normalChatList = new QHList<ChatInfo>();
    public QHList<ChatInfo> sociatyChatList = new QHList<ChatInfo>();

    public QHList<ChatInfo> privateChatList = new QHList<ChatInfo>();

    //本次登录是否需要提示国家聊天消耗 且进行设置 编辑内容结束后需要刷新
    public bool isNeedPromptCountryChatCost = true;

    //本次登录是否需要提示世界聊天消耗 且进行设置 编辑内容结束后需要刷新
    public bool isNeedPromptWorldChatCost = true;

    //发送聊天的时间 -1为不需要等待的聊天信号 用来计时
    public float sendCountryChatTime = -1;
    public float sendPrivateChatTime = -1;
    public float sendWorldChatTime = -1;
    public float sendSociatyChatTime = -1;

    //聊天CD 首次赋值用于读表
    private float countryChatCd = -1;
    private float privateChatCd = -1;
    private float sociatyChatCd = -1;
    private float worldChatCd = -1;

    //聊天存储上限
    private int maxNum = 20;

    //黑名单
    const string chatBlackListKey = "BlackList";
    /// <summary>
    /// Keyed by playerId, the same id SetData checks when dropping messages.
    /// </summary>
    QHDictionary<string, ChatInfo> ChatBlackList = new QHDictionary<string, ChatInfo>();

    public SData_Chat()
    {
        // The config value replaces the default of 20 and caps all three message lists.
        maxNum = LocalGameConfig.GetIntValue("Chat.MaxChatInfoNum");
    }

    public void InitPrivateChat()
    {
        string privateData = PlayerPrefManager.GetStringValue("privateChatJason", string.Empty);

        if (privateData == string.Empty)
        {
            return;
        }

        JsonFx.Json.JsonReaderSettings readerSettings = new JsonFx.Json.JsonReaderSettings();
        readerSettings.AllowNullValueTypes = true;
        readerSettings.AllowUnquotedObjectKeys = false;

        JsonFx.Json.JsonReader aReader = new JsonFx.Json.JsonReader(privateData, readerSettings);
        ChatInfo[] chatData = (ChatInfo[])aReader.Deserialize(typeof(ChatInfo[]));

        // Appends to the current list and drops the oldest entry once it exceeds maxNum, so with
        // maxNum 20 and 25 stored chats only the last 20 remain.
        for (int i = 0; i < chatData.Length; i++)
        {
			privateChatList.Add(chatData[i]);

            if (privateChatList.Count > maxNum)
            {
                privateChatList.RemoveAt(0);
            }
        }
    }

    public void InitBlackList()
    {
        string blackInfo = PlayerPrefManager.GetStringValue(chatBlackListKey, string.Empty);

        if (blackInfo == string.Empty)
        {
            return;
        }

        JsonFx.Json.JsonReaderSettings readerSettings = new JsonFx.Json.JsonReaderSettings();
        readerSettings.AllowNullValueTypes = true;
        readerSettings.AllowUnquotedObjectKeys = false;

        JsonFx.Json.JsonReader aReader = new JsonFx.Json.JsonReader(blackInfo, readerSettings);
        ChatInfo[] chatData = (ChatInfo[])aReader.Deserialize(typeof(ChatInfo[]));

        for (int i = 0; i < chatData.Length; i++)
        {
			ChatBlackList.Add(chatData[i].playerId, chatData[i]);
        }  
    }

    public void AddBlackList(ChatInfo info)
    {
        // The prompt is shown even when the player is already blacklisted; only a new entry is
        // saved.
        UIManager.Instance.PushPrompt(LanguageManager.GetValue("Chat.PlayerTips_Shield_Txt"));

        if( ChatBlackList.ContainsKey(info.playerId))
        {
            return;
        }

        ChatBlackList.Add(info.playerId,info);
        SaveChatBlackList();
    }

    public void DeleBlackList(string playerid)
    {
		if( ChatBlackList.ContainsKey(playerid))
        {
            ChatBlackList.Remove(playerid);
            SaveChatBlackList();
        }
    }

    protected void  SaveChatBlackList()
    {
        StringBuilder sb = new StringBuilder();
        JsonFx.Json.JsonWriterSettings writtenSettings = new JsonFx.Json.JsonWriterSettings();

        JsonFx.Json.JsonWriter aWritter = new JsonFx.Json.JsonWriter(sb, writtenSettings);


        // Values are copied in keyList order into an array, so the JSON has the shape
        // InitBlackList deserialises.
        QHList<ChatInfo> blackList = new QHList<ChatInfo>();

        for( int i = 0 ; i< ChatBlackList.Count ; i++)
        {
            blackList.Add(ChatBlackList[ChatBlackList.keyList[i]]);
        }

        aWritter.Write(blackList.ToArray());
        PlayerPrefManager.SetStringValue(chatBlackListKey, sb.ToString());
    }

    public QHList<ChatInfo> GetChatBlackList()
    {
		// Returns a fresh list, so changing it does not alter the blacklist.
		QHList<ChatInfo> blackList = new QHList<ChatInfo>(ChatBlackList.Values);
        return blackList;
    }

    public void SetData(Sm_Chat msg)
    {
        countryChatFreeNum = msg.countryFreeChatNum;

        for (int i = 0; i < msg.chats.Count; i++)
        {
            Sm_Chat_Pojo chatInfo = msg.chats[i];

            ChatInfo info = new ChatInfo();
            info.SetData(chatInfo);

            // Filtered messages are not counted as new.
            if (ChatBlackList.ContainsKey(info.playerId))
            {
                continue;
            }

            // COUNTRY and WORLD share normalChatList and newNormalChatNum.
            if (chatInfo.type == Cm_Chat.ChatType.COUNTRY || chatInfo.type == Cm_Chat.ChatType.WORLD)
            {
                //世界聊天
                if (normalChatList.Count >= maxNum)
                {
					// Removing the oldest before adding keeps the count at maxNum: 20 stored with
					// maxNum 20 becomes 19, then 20 again.
					normalChatList.RemoveAt(0);
                }
                normalChatList.Add(info);
                newNormalChatNum++;
             }

            if (chatInfo.type == Cm_Chat.ChatType.PRIVATE)
            {
                //个人聊天
                if (privateChatList.Count >= maxNum)
                {
                    privateChatList.RemoveAt(0);
                }
                privateChatList.Add(info);
                newPrivateChatNum++;
            }

            if (chatInfo.type == Cm_Chat.ChatType.SOCIETY)
            {
                //公会聊天
                if (sociatyChatList.Count >= maxNum)
                {
                    sociatyChatList.RemoveAt(0);
                }
				sociatyChatList.Add(info);
                newSociatyChatNum++;
            }
        }
    }

    /// <summary>
    /// Returns whole seconds left before another world message may be sent, or 0 if none was sent
    /// or the wait has passed. The config value is read on the first call, with -1 meaning not yet
    /// loaded. The other three getters work the same way with their own keys and fields.
    /// </summary>
    public int GetWorldChatCd()
    {
        if (worldChatCd == -1)
        {
            //首次赋值 读表
            worldChatCd = LocalGameConfig.GetFloatValue("Chat.SendWorldDistance");
        }

        if (sendWorldChatTime == -1)
        {
            return 0;
        }

		float cd = worldChatCd - (Time.realtimeSinceStartup - sendWorldChatTime);

        if (cd <= 0)
        {
            return 0;
        }

        // Rounds up by floor plus one: 6.8 s left gives 7, and exactly 7.0 s gives 8.
        return Mathf.FloorToInt(cd) + 1;
    }

    public int GetCountryChatCd()
    {
        if (countryChatCd == -1)
        {
            //首次赋值 读表
            countryChatCd = LocalGameConfig.GetFloatValue("Chat.SendCountryDistance");
        }

        if (sendCountryChatTime == -1)
        {
            return 0;
        }

        float cd = countryChatCd - (Time.realtimeSinceStartup - sendCountryChatTime);

        if (cd <= 0)
        {
            return 0;
        }
        
        return Mathf.FloorToInt(cd) + 1;
    }

    public int GetSociatyChatCd()
    {
        if (sociatyChatCd == -1)
        {
            //首次赋值 读表
            sociatyChatCd = LocalGameConfig.GetFloatValue("Chat.SendSociatyDistance");
        }

        if (sendSociatyChatTime == -1)
        {
            return 0;
        }

		float cd = sociatyChatCd - (Time.realtimeSinceStartup - sendSociatyChatTime);

        if (cd <= 0)
        {
            return 0;
        }

        return Mathf.FloorToInt(cd) + 1;
    }

    public int GetPrivateChatCd()
    {
        if (privateChatCd == -1)
        {
            //首次赋值 读表
            privateChatCd = LocalGameConfig.GetFloatValue("Chat.SendPrivateDistance");
        }

        if (sendPrivateChatTime == -1)
        {
            return 0;
        }

		float cd = privateChatCd - (Time.realtimeSinceStartup - sendPrivateChatTime);

        if (cd <= 0)
        {
            return 0;
        }

        return Mathf.FloorToInt(cd) + 1;
    }

    /// <summary>
    /// Writes under the key InitPrivateChat reads, so the saved list is restored on the next load.
    /// </summary>
    public void SavePrivateChat()
    {
        StringBuilder sb = new StringBuilder();
        JsonFx.Json.JsonWriterSettings writtenSettings = new JsonFx.Json.JsonWriterSettings();

        JsonFx.Json.JsonWriter aWritter = new JsonFx.Json.JsonWriter(sb, writtenSettings);
        aWritter.Write(privateChatList.ToArray());

        PlayerPrefManager.SetStringValue("privateChatJason", sb.ToString());
    }
}

/// <summary>
/// One chat message, filled from a server chat entry or from stored JSON; playerId identifies the
/// sender for the blacklist.
/// </summary>
public class ChatInfo
{
    public Cm_Chat.ChatType mType;
    public string name = string.Empty ;
    public string receivePlayerName = string.Empty;
    public string post = string.Empty;
    public int country = -1;
    public string content = string.Empty;
    public string playerId = string.Empty;
    public string sendTime = string.Empty;

    /// <summary>
    /// The empty and -1 defaults stand until SetData or JSON loading fills them; SetData does not
    /// set country.
    /// </summary>
    public byte[] chatServerRole = new byte[0];
    public int serverId = -1;

    public ChatInfo()
    {
    }

    public void SetData(Sm_Chat_Pojo chat)
    {
        // Assigns the message's byte array itself, not a copy; the text fields are converted from
        // buffers by CommonVariable.GetStringByBuffer.
        chatServerRole = chat.chatServerRole;
        name = CommonVariable.GetStringByBuffer(chat.name);
        post = CommonVariable.GetStringByBuffer(chat.post);
        content = CommonVariable.GetStringByBuffer(chat.content);
        playerId = CommonVariable.GetStringByBuffer(chat.id);
        sendTime = CommonVariable.GetStringByBuffer(chat.sendTime);
        receivePlayerName = CommonVariable.GetStringByBuffer(chat.recvName);
        serverId = chat.serverId;
        mType = chat.type;
    }
}
