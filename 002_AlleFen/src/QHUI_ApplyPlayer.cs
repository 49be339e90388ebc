/*
 * Shows one applicant's head, name and level, and passes pass and refuse clicks to a receiver
 * object, naming the method and sending the stored LeagueMemberInfo. The owner calls SetData and
 * then SetPassEvent and SetRefuseEvent; a click whose event was never set, or has an empty method
 * name, does nothing.
 */
using soldaNia.mProject.gameServer.protos;

[QHORM("qhui_applyplayer.prefab")]
public class QHUI_ApplyPlayer : UIBase
{
    public UISprite headIcon;
    public UILabel labelName;
    public UILabel labelLevel;

    public LeagueMemberInfo sData;
    protected EventRecieverData mRefuseEventData = new EventRecieverData(null, string.Empty);
    protected EventRecieverData mPassEventData = new EventRecieverData(null, string.Empty);

    public void SetData(LeagueMemberInfo info)
    {
        sData = info;
        Refresh();
    }

    public override void Refresh()
    {

        // The head sprite name comes from the player's headId through GameCommon.
        headIcon.spriteName = GameCommon.GetPlayerHeadById(sData.headId);
        labelName.text = sData.name;
        labelLevel.text = "LV." + sData.level;
    }

    /// <summary>
    /// The receiver's method is found by name through SendMessage, so its name and its
    /// LeagueMemberInfo parameter must match what the owner passes here.
    /// </summary>
    public void SetRefuseEvent(UnityEngine.GameObject reciever, string function)
    {
        this.mRefuseEventData.reciever = reciever;
        this.mRefuseEventData.function = function;
    }
    public void SetPassEvent(UnityEngine.GameObject reciever, string function)
    {
        this.mPassEventData.reciever = reciever;
        this.mPassEventData.function = function;
    }

    public void OnClickPass()
    {
        if (this.mPassEventData.reciever != null && !string.IsNullOrEmpty(this.mPassEventData.function))
        {
            this.mPassEventData.reciever.SendMessage(this.mPassEventData.function, sData);
        }
    }

    public void OnClickRefuse()
    {
        if (this.mRefuseEventData.reciever != null && !string.IsNullOrEmpty(this.mRefuseEventData.function))
        {
            this.mRefuseEventData.reciever.SendMessage(this.mRefuseEventData.function, sData);
        }
    }
}
