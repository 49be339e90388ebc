/*
 * Test behaviour that sends one marquee message through the game client each time the space bar is
 * released.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class MarqueeTest : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyUp is true only in the frame the key is released, so holding the key sends a
        // single message.
        if (Input.GetKeyUp(KeyCode.Space))
        {
            var m = new NCM_Marquee();
            m.msg.action = Cm_Marquee.Action.SEND;
            m.msg.outerRealmId = 2;
            m.msg.content = RuntimeCommon.GetBytesFromString("Test marquee!娃娃");
            GameClient.Instance.SendMessage(m);
        }
    }
}
