using System;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// State of the king's war as the last Kingdom messages left it; the country war windows read it.
/// </summary>
public class QHUICtr_CountryWar
{
    private static QHUICtr_CountryWar _instance = null;
    public static QHUICtr_CountryWar Instacne
    {
        get
        {
            if (_instance == null)
            {
                _instance = new QHUICtr_CountryWar();
            }
            return _instance;
        }
    }

    public CountryWarState countryWarState = CountryWarState.Unopened;
    public int countryWarBeginTimeId;
    public DateTime countryWarEndDataTime;
    public DateTime beginBattleTime;
    public DateTime battleCountdownTime;

    public List<Kingdom_Hero_And_Loc> heroList;
    public Sm_Kingdom_Team teamList;
    public List<Sm_Kingdom_Enemy> enemyList;
    public List<Sm_Kingdom_Enemy> kingdom_Enemy;
    public List<Sm_Kingdom_CountryScore> countryScore;
    public bool battleResult;

    // the player's forage, as the king's war messages carry it; its cap, KingdomsWarConfig row 3
    public int foragenumber;
    public int foragesuperior = int.Parse(TableManager.Instance.KingdomsWarConfig.GetElement(3).Config);
    public int myLangYan;
    public int langYanmaxprogress;
    public bool iscountryReward;
    public bool isLangYanReward;
}
