using UnityEngine;

/// <summary>
/// One boss of the league boss list. It is locked below the boss's open level; a click on an open
/// boss sends the boss row to the receiver's OnBossOpen.
/// </summary>
public class QHUI_LeagueBoss : UIBase
{
    public UISprite spriteHead;
    public GameObject lockMark;
    public UILabel labelCost;

    public QH_Data_ConsortiaBoss mData;
    protected EventRecieverData mEventData = new EventRecieverData(null, "OnBossOpen");

    public void SetEventReceiver(GameObject reciever)
    {
        mEventData.reciever = reciever;
    }

    public void SetData(QH_Data_ConsortiaBoss data)
    {
        mData = data;
        mEventData.message = data;
        if (data == null)
        {
            return;
        }
        if (spriteHead != null && data.BossHead != null && data.BossHead.Count > 0)
        {
            spriteHead.spriteName = data.BossHead[0];
        }
        if (lockMark != null)
        {
            lockMark.SetActive(DataManager.Instance.data_League.myLeague.leagueLevel < data.OpenLevel);
        }
        if (labelCost != null)
        {
            labelCost.text = (data.Expend != null && data.Expend.Count > 0) ? data.Expend[0].field2.ToString() : string.Empty;
        }
    }

    public void OnClick()
    {
        mEventData.Call();
    }
}
