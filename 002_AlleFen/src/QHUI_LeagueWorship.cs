/*
 * Runs the worship reward popup. OnStart sets its fixed localized texts while the UI is not yet
 * initialized. SetData lists the given names, one per line, and then a count line, and shows the
 * resource icon and amount. Confirm requests the reward and closes the window.
 */
using UnityEngine;
using AlleFen;

public class QHUI_LeagueWorship : UIBase {

  public UILabel labelTitle;
  public UILabel labelGet;
  public UILabel labelName;
  public UILabel labelResourceNum;
  public UISprite spriteIcon;
  public UILabel labelConfirm;

  public override void OnStart()
  {
    if(!isUIInitialized)
    {
      labelTitle.text = LanguageManager.GetValue("Consortia.YouLeftTime");
      labelGet.text = LanguageManager.GetValue("Consortia.GetWorshipGift_Txt");
      labelConfirm.text = LanguageManager.GetValue("Common.Button_Receive");
    }
    base.OnStart();
  }

  public void SetData(int resourceType, int resourceNum, QHList<string> nameList, int playerNum)
  {
    labelName.text = string.Empty;
    for(int i = 0; i < nameList.Count; i++)
    {
      labelName.text += nameList[i] + "\n";
    }

    // The count line uses playerNum, which is passed in apart from the list, so it need not equal
    // nameList.Count.
    labelName.text += string.Format(LanguageManager.GetValue("Consortia.Worshiped_BySomeone"), playerNum);

    spriteIcon.spriteName = GameCommon.GetNoFormIconName((RESOURCE_TYPE)resourceType);
    labelResourceNum.text = resourceNum.ToString();
  }

  public void OnClickConfirm()
  {
    // The window closes right after the request is sent, without waiting for a reply.
    GGameMsgProcess.Instance.RequestGetWorship();

    UIManager.Instance.CloseUIWindow(UITYPE.Worship);
  }
}
