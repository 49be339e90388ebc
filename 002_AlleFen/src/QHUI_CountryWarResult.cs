/*
 * Fills one result row on the battle screen for a single enemy. It shows the score, draws our team
 * and that enemy team through their team info panels, and gives the winning side the "guozhan04"
 * sprite and the losing side "guozhan03". The third argument to each panel is true for the side
 * that lost.
 */
using soldaNia.mProject.gameServer.protos;
using UnityEngine;


public class QHUI_CountryWarResult : UIBase 
{
    private Sm_Kingdom_Enemy battleResult;
    public GameObject myTeamList;
    public GameObject enemyTeamList;
    public UISprite myteamresult;
    public UISprite enemyTeamresult;
    public UILabel langYanNumber;
    public void ShowBattleResult(Sm_Kingdom_Enemy _result)
    {
        bool tempTrue1 = true;
        battleResult = _result;
        langYanNumber.text = string.Format(LanguageManager.GetValue("CountryWar.Battle_Rocket"),_result.score);

        myTeamList.GetComponent<QHUI_CountryWarTeamInfo>().UpdateShwoTeamPanel(QHUICtr_CountryWar.Instacne.teamList, false, !_result.win);
        enemyTeamList.GetComponent<QHUI_CountryWarTeamInfo>().UpdateShwoTeamPanel(_result, false, (_result.win == tempTrue1));

        if (_result.win == true)
        {
            myteamresult.spriteName = "guozhan04";
            enemyTeamresult.spriteName = "guozhan03";

        }
        else 
        {
            myteamresult.spriteName = "guozhan03";
            enemyTeamresult.spriteName = "guozhan04";
          
        }
    }
}
