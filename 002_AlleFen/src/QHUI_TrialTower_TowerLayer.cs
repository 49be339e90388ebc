/*
 * One floor button on the trial tower map. SetUIData chooses the open or locked look, and a click
 * forwards the message set by SetEvent only for open floors. SetSelectState toggles the highlight
 * on its own.
 */
#region

using soldaNia.mProject.gameServer.protos;
using UnityEngine;

#endregion

/// <summary>
/// 试练塔一层
/// </summary>
public class QHUI_TrialTower_TowerLayer : UIBase
{
    public UISprite layerBg;
    public UILabel layerName;
    public GameObject victoryStateObj;
    public GameObject selectObj;
    public GameObject contentObj;

    bool isOpen;

    private EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    public void SetUIData(bool isOpen, bool isVictory, string layerName)
    {
        contentObj.SetActive(isOpen);
        this.isOpen = isOpen;

        // The victory mark and name are updated only for open floors; on a locked floor contentObj
        // hides them.
        if (isOpen)
        {
            layerBg.spriteName = "image_ShiLian_Midlle_02";
            victoryStateObj.SetActive(isVictory);
            this.layerName.text = layerName;
        }
        else
        {
            layerBg.spriteName = "image_ShiLian_Midlle_01";
        }
    }

    public void SetSelectState(bool state)
    {
        selectObj.SetActive(state);
    }

    public void OnClick()
    {
        // Locked floors ignore clicks.
        if (!isOpen)
        {
            return;
        }

        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }
}
