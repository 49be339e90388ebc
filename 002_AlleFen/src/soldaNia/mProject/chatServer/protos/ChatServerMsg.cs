/*
 * Wrappers that tie chat and center protobuf messages to numeric message ids for the TCP layer.
 * Outgoing wrappers create their proto in a field initializer, so callers can fill it at once, and
 * serialize it in WriteToStream. Incoming wrappers leave msg null until ReadFromStream
 * deserializes it. Each constructor sets msgId, the id that RegMsgProcess registrations pair with
 * the wrapper type.
 */
using System.IO;
using ProtoBuf;

namespace soldaNia.mProject.chatServer.protos
{
    /// <summary>
    /// GS  心跳请求
    /// </summary>
    public class NCM_HeartBeat : GTCPMessage
    {
        /// <summary>
        /// The heartbeat and reconnect wrappers use center message ids and the network library
        /// protos, though ChatServerMsgProcess sends them over the chat connection.
        /// </summary>
        public galvebex.lib.network.protos.CM_HeartBeat msg = new galvebex.lib.network.protos.CM_HeartBeat();

        public NCM_HeartBeat()
        {
            this.msgId = (int)GMessageDefine.MsgTypeCenter.CM_HEARTBEAT;
        }

        /// <summary>
        /// Writes only the proto body to the stream.
        /// </summary>
        public override void WriteToStream(Stream stream)
        {
            SendMessageBuilder.Serialize(msg, stream);
        }

    }

    /// <summary>
    /// 客户端 重新登陆
    /// </summary>
    public class NCM_Reconnect : GTCPMessage
    {
        public galvebex.lib.network.protos.Cm_Reconnect msg = new galvebex.lib.network.protos.Cm_Reconnect();

        public NCM_Reconnect()
        {
            this.msgId = (int)GMessageDefine.MsgTypeCenter.CM_RECONNECT;
        }

        public override void WriteToStream(Stream stream)
        {
            SendMessageBuilder.Serialize(msg, stream);
        }

    }

    /// <summary>
    /// chatClient 登陆请求
    /// </summary>
    public class NCM_Chat_Login : GTCPMessage
    {
        /// <summary>
        /// Filled by ChatServerMsgProcess.RequestLogin with the action, player id, security code
        /// and center address.
        /// </summary>
        public Cm_Login_ChatServer msg = new Cm_Login_ChatServer();

        public NCM_Chat_Login()
        {
            this.msgId = (int)GMessageDefine.MsgTypeChat.CM_CHAT_LOGIN;
        }

        public override void WriteToStream(Stream stream)
        {
            SendMessageBuilder.Serialize(msg, stream);
        }

    }

    /// <summary>
    /// chatClient 登出请求
    /// </summary>
    public class NCM_Chat_Logout : GTCPMessage
    {
        public Cm_Logout_ChatServer msg = new Cm_Logout_ChatServer();

        public NCM_Chat_Logout()
        {
            this.msgId = (int)GMessageDefine.MsgTypeChat.CM_CHAT_LOGOUT;
        }

        public override void WriteToStream(Stream stream)
        {
            SendMessageBuilder.Serialize(msg, stream);
        }
    }

    /// <summary>
    /// chat请求
    /// </summary>
    public class NCM_Chat : GTCPMessage
    {
        /// <summary>
        /// One request type covers the sync and all four chat channels; the action and type fields
        /// select the operation.
        /// </summary>
        public Cm_Chat msg = new Cm_Chat();

        public NCM_Chat()
        {
            this.msgId = (int)GMessageDefine.MsgTypeChat.CM_CHAT;
        }

        public override void WriteToStream(Stream stream)
        {
            SendMessageBuilder.Serialize(msg, stream);
        }

    }





    /// <summary>
    /// 客户端 重新登陆
    /// </summary>
    public class NSM_Reconnect : GTCPMessage
    {
        /// <summary>
        /// Stays null until ReadFromStream runs, so handlers can read it only after
        /// deserialization.
        /// </summary>
        public galvebex.lib.network.protos.Sm_Reconnect msg;

        public NSM_Reconnect()
        {
            this.msgId = (int)GMessageDefine.MsgTypeCenter.SM_RECONNECT;
        }

        /// <summary>
        /// Reads the reply body from the stream into a new Sm_Reconnect.
        /// </summary>
        public override void ReadFromStream(Stream stream)
        {
            msg = RecvMessageBuilder.Deserialize<galvebex.lib.network.protos.Sm_Reconnect>(stream);
        }
    }

    //================= chatserver 消息 =================
    /// <summary>
    /// 返回Chat登陆
    /// </summary>
    public class NSM_Chat_Login : GTCPMessage
    {
        public Sm_Login_ChatServer msg;

        public NSM_Chat_Login()
        {
            this.msgId = (int)GMessageDefine.MsgTypeChat.SM_CHAT_LOGIN;
        }

        public override void ReadFromStream(Stream stream)
        {
            msg = RecvMessageBuilder.Deserialize<Sm_Login_ChatServer>(stream);
        }
    }

    /// <summary>
    /// chat返回
    /// </summary>
    public class NSM_Chat_Info : GTCPMessage
    {
        /// <summary>
        /// Carries both the A_INIT chat snapshot and the not-found result, told apart by the action
        /// field.
        /// </summary>
        public Sm_Chat msg;

        public NSM_Chat_Info()
        {
            this.msgId = (int)GMessageDefine.MsgTypeChat.SM_CHAT;
        }

        public override void ReadFromStream(Stream stream)
        {
            msg = RecvMessageBuilder.Deserialize<Sm_Chat>(stream);
        }
    }
}
