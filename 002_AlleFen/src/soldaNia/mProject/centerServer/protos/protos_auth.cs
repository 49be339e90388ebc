/*
 * Defines the four center-server messages. Auth and register requests carry ids 701 and 703, and
 * their replies carry 702 and 704; each constructor sets the id, matching CenterServerMsgProcess's
 * registrations. The request classes create their payload up front so callers can fill fields
 * directly, and WriteToStream serializes it. The reply classes leave msg null until ReadFromStream
 * deserializes the payload.
 */
using System.IO;

namespace soldaNia.mProject.centerServer.protos
{
    #region 客户端 -> 服务器 消息
    public class NCM_Center_Auth : GTCPMessage
    {
        public Cm_Auth msg = new Cm_Auth();

        public NCM_Center_Auth()
        {
            msgId = 701;
        }

        public override void WriteToStream(System.IO.Stream stream)
        {
            SendMessageBuilder.Serialize(msg, stream);
        }
    }

    public class NCM_Center_Register : GTCPMessage
    {
        public Cm_Register msg = new Cm_Register();

        public NCM_Center_Register()
        {
            msgId = 703;
        }

        public override void WriteToStream(System.IO.Stream stream)
        {
            SendMessageBuilder.Serialize(msg, stream);
        }
        
    }

    #endregion

    #region 服务器 -> 客户端 消息
    public class NSM_Center_Auth : GTCPMessage
    {
        /// <summary>
        /// Null until ReadFromStream runs; the handlers read it only after it has been filled.
        /// </summary>
        public Sm_Auth msg;

        public NSM_Center_Auth()
        {
            msgId = 702;
        }

        public override void ReadFromStream(Stream stream)
        {
            msg = RecvMessageBuilder.Deserialize <Sm_Auth>(stream);
        }
    }

    public class NSM_Center_Register : GTCPMessage
    {
		/// <summary>
		/// Null until ReadFromStream fills it with the deserialized register reply.
		/// </summary>
		public Sm_Register msg;

        public NSM_Center_Register()
        {
            msgId = 704;
        }

        public override void ReadFromStream(Stream stream)
        {
            msg = RecvMessageBuilder.Deserialize<Sm_Register>(stream);
        }

    }

    #endregion
}
