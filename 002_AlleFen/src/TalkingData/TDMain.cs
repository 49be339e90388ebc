/*
 * Keeps one Unity object alive across scene loads to drive the TalkingData session. Start reads
 * the app and channel ids and opens the session, pausing the app ends it, resuming opens it again
 * with the same ids, and destroying the object ends it. Init creates the object on demand, while a
 * TDMain already placed in a scene registers itself in Awake.
 */
using UnityEngine;

namespace TalkingData
{
    public class TDMain : MonoBehaviour
    {
        public static readonly string FIELDNAME_TDAPPID = "tdAppId";
        public static readonly string FIELDNAME_TDCHANNELID = "tdchannelId";
        public static readonly string FIELDNAME_TDADAPPID = "tdadAppId";
        public static readonly string FIELDNAME_TDADCHANNELID = "tdadChannelId";

        private static TDMain instance;
        /// <summary>
        /// Defaults passed to YijieSdkPlugin.GetFieldValue in Start, which overwrites both;
        /// channelId returns this default until Start has run.
        /// </summary>
        private static string APP_ID = "YOUR_TALKINGDATA_APP_ID";
        private static string CHANNEL_ID = "YIJIE";
        public static string channelId {
            get { return CHANNEL_ID; }
        }
        public static void Init()
        {
            // Only the first call creates the object; AddComponent runs Awake, which already sets
            // instance, so the assignment repeats it.
            if (instance == null)
            {
                GameObject obj = new GameObject("_talkingData");
                instance = obj.AddComponent<TDMain>();
                DontDestroyOnLoad(obj);
            }
        }

        void Awake()
        {
            if (!instance)
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
            }
        }

        void Start()
        {
            APP_ID = YijieSdkPlugin.GetInstance().GetFieldValue(FIELDNAME_TDAPPID, APP_ID);
            CHANNEL_ID = YijieSdkPlugin.GetInstance().GetFieldValue(FIELDNAME_TDCHANNELID, CHANNEL_ID);

            RuntimeCommon.Log(string.Format("[TalkingData] OnStart. APP_ID:{0}, CHANNEL_ID:{1}", APP_ID, CHANNEL_ID));
            TalkingDataGA.OnStart(APP_ID, CHANNEL_ID);
        }

        void OnDestroy()
        {
            RuntimeCommon.Log("[TalkingData] OnEnd.");
            TalkingDataGA.OnEnd();
        }

        void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                RuntimeCommon.Log("[TalkingData] OnEnd by OnApplicationPause.");
                TalkingDataGA.OnEnd();
            }
            else
            {
                RuntimeCommon.Log(string.Format("[TalkingData] OnStart by OnApplicationPause. APP_ID:{0}, CHANNEL_ID:{1}", APP_ID, CHANNEL_ID));
                TalkingDataGA.OnStart(APP_ID, CHANNEL_ID);
            }
        }
    }

}
