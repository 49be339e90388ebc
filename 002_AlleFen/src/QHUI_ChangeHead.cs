/*
 * Builds the head picker and wires each button to a REICON player request carrying that button's
 * head id. Each head id is turned into a sprite name, which serves as both the button's GameObject
 * name and its sprite. The window listens for SM_PLAYER replies only while it is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Head window, opened from the player's info: one button a head of the player config's head
/// list (its ids split by commas); a tap sends that head to the game server, whose reply closes
/// the window.
/// </summary>
public class QHUI_ChangeHead : UIBase
{
    /// <summary>
    /// Row id in the player init config table that is parsed into the head id list.
    /// </summary>
    const int HeadListConfigId = 25000;

    public UILabel labelTitle;
    public UIGrid gridHead;
    public GameObject copyHead;

    public override void OnStart()
    {
        // Buttons are created only while isUIInitialized is false.
        if (!isUIInitialized)
        {
            labelTitle.text = LanguageManager.GetValue("ChangeHead.Title");
            List<int> heads = ConfigLoaderUtils.Parse<List<int>, int>(TableManager.Instance.TablePlayerInitConfig, HeadListConfigId);
            for (int i = 0; i < heads.Count; i++)
            {
                int headId = heads[i];
                GameObject head = Instantiate(copyHead) as GameObject;
                head.name = GameCommon.GetPlayerHeadById(headId);
                Common.AddChildToGameObject(gridHead.gameObject, head);
                head.GetComponent<UISprite>().spriteName = head.name;
                // EventDelegate calls OnClickHead by name with headId as its single parameter.
                // Renaming that method or changing its parameters breaks every button.
                EventDelegate del = new EventDelegate(this, "OnClickHead");
                del.parameters[0] = new EventDelegate.Parameter(headId);
                head.GetComponent<UIButton>().onClick.Add(del);
            }
            gridHead.Reposition();
        }
        base.OnStart();
    }

    public override void OnEnable()
    {
        // Registered on enable and removed on disable, so a reply that arrives while the window is
        // hidden closes nothing.
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_PLAYER, OnReceivePlayerInfo);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_PLAYER, OnReceivePlayerInfo);
        base.OnDisable();
    }

    public void OnClickHead(int headId)
    {
        NCM_Player m = new NCM_Player();
        m.msg.action = Cm_Player.Action.REICON;
        m.msg.newIcon = headId;
        GameClient.Instance.SendMessage(m);
    }

    void OnReceivePlayerInfo(GTCPMessage message)
    {
        // Other SM_PLAYER actions leave the window open.
        if ((message as NSMPlayer).msg.action == Sm_Player.Action.RSEP_REICON)
        {
            OnClickClose();
        }
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.CHANGEHEAD);
    }
}
