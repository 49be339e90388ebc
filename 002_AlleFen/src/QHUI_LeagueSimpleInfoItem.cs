/*
 * Shows one league in a list. SetData stores the LeagueSimpleInfo and Refresh fills every label
 * from it. The member cap and head sprite come from comma-separated config rows 2 and 101. The
 * apply button is swapped for the applied marker when the player's applyLeagueList holds this
 * league's sId. OnClickApply checks the same member cap before it sends the request.
 */
using UnityEngine;

public class QHUI_LeagueSimpleInfoItem : UIBase {

  public UILabel labelName;
  public UILabel labelLeagueLeaderName;
  public UILabel labelDesc;
  public UISprite spriteHead;

  public GameObject hasApply;
  public GameObject buttonApply;

  public UILabel labelLeagueId;
  public UILabel labelLeagueMemberNum;

  public UILabel labelLevel;

  public LeagueSimpleInfo sData;

  public void SetData(LeagueSimpleInfo info)
  {
    sData = info;

    Refresh();
  }

  public override void Refresh()
  {
    labelLevel.text = string.Format(LanguageManager.GetValue("Common.Item_Level"), sData.leagueLevel);

    labelName.text = sData.name;

    labelLeagueId.text = "(id:  ";
    string sid = sData.leagueId.ToString();
    if(sid.Length < 6)
    {
      // Ids shorter than six digits are zero-padded, so 42 is shown as "(id:  000042)"; longer ids
      // are kept whole.
      sid = sid.PadLeft(6, '0');
    }
    labelLeagueId.text += sid + ")";

    labelLeagueLeaderName.text = LanguageManager.GetValue("Consortia.Chairman_Text") + ":" + sData.leagueLeaderName;

    labelLeagueMemberNum.text = LanguageManager.GetValue("Consortia.People_Text") + ":  " + sData.leagueMemberNum.ToString() + "/";
    string[] memberNum = TableManager.Instance.TableConsortiaConfig.GetElement(2).Config.Split(',');
    // The cap list is indexed by level minus one, so level 3 reads the third value; leagueLevel
    // must run from 1 to the number of entries.
    labelLeagueMemberNum.text += memberNum[sData.leagueLevel - 1];

    labelDesc.text = LanguageManager.GetValue("Consortia.Language_Text") + sData.leagueDesc;

    string[] temp = TableManager.Instance.TableConsortiaConfig.GetElement(101).Config.Split(',');
    // A headId past the end of the list falls back to the first sprite, e.g. three entries with
    // headId 5 gives temp[0].
    if(temp.Length <= sData.headId)
    {
      spriteHead.spriteName = temp[0];
    }
    else
    {
      spriteHead.spriteName = temp[sData.headId];
    }

    if(DataManager.Instance.data_League.applyLeagueList.Contains(sData.sId))
    {
      hasApply.SetActive(true);
      buttonApply.SetActive(false);
    }
    else
    {
      hasApply.SetActive(false);
      buttonApply.SetActive(true);
    }
  }

  public void OnClickApply()
  {
    if(sData != null)
    {
      string[] temp = TableManager.Instance.TableConsortiaConfig.GetElement(2).Config.Split(',');
      int leagueLevelMaxNum = int.Parse(temp[sData.leagueLevel - 1]);
      // A league already at its cap, e.g. 20 members against a cap of 20, only shows a prompt and
      // sends no request.
      if(sData.leagueMemberNum >= leagueLevelMaxNum)
      {
        UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia.FullMember_Prompt"));
        return;
      }

      GGameMsgProcess.Instance.RequestApplyLeague(sData.sId);
    }
  }
}
