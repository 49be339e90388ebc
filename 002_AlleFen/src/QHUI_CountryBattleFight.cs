using soldaNia.mProject.gameServer.protos;
using UnityEngine;

/// <summary>
/// The battle panel of a country-battle city: its attack and defend sides as the last city battle
/// info left them, and the break-through and retreat of the player's teams there; when the server
/// says the battle is over, the result window takes its place.
/// </summary>
public class QHUI_CountryBattleFight : UIBase
{
    public GameObject attackSide;
    public GameObject defendSide;
    public UILabel labelCityName;

    public override void OnEnable()
    {
        EventManager.Instance.OnRefreshInBattleCityInfo += OnRefreshInBattleCityInfo;
        EventManager.Instance.OnRefreshPageCountryWar += OnRefreshPage;
        EventManager.Instance.OnBattleCountryFightOver += OnFightOver;
    }

    public override void OnDisable()
    {
        EventManager.Instance.OnRefreshInBattleCityInfo -= OnRefreshInBattleCityInfo;
        EventManager.Instance.OnRefreshPageCountryWar -= OnRefreshPage;
        EventManager.Instance.OnBattleCountryFightOver -= OnFightOver;
    }

    private int CityId
    {
        get { return DataManager.Instance.data_CountryBattle.cityInBattleInfo.baseInfo.curCityId; }
    }

    private void OnRefreshInBattleCityInfo()
    {
        labelCityName.text = LanguageManager.GetValue(TableManager.Instance.TableCountryBattle_City.GetElement(CityId).CityName);
        OnRefreshPage(Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide.ATTACK);
        OnRefreshPage(Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide.DEFEND);
    }

    private void OnRefreshPage(Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide side)
    {
        // A side with no one fighting has nothing to show.
        if (DataManager.Instance.data_CountryBattle.cityInBattleInfo.baseInfo.GetBattleingMember(side) == null)
        {
            return;
        }
        GameObject info = side == Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide.ATTACK ? attackSide : defendSide;
        info.GetComponent<QHUI_CountryBattle_SideInfo>().SetUIData(side, CityId);
    }

    private void OnFightOver()
    {
        int cityId = CityId;
        UIManager.Instance.CloseUIWindow(UITYPE.CountryBattle_Fight);
        if (UIManager.Instance.OpenUIWindow(UITYPE.CountryBattleResult, SHOW_EFFECT.NONE))
        {
            UIManager.Instance.GetWindowScript<QHUI_CountryBattle_Result>(UITYPE.CountryBattleResult).SetData(cityId);
        }
    }

    /// <summary>
    /// The player's teams in this battle break through to, or retreat to, a neighbouring city, once the server says they
    /// can: its check reply puts the map in choosing the city and closes this panel.
    /// </summary>
    public void OnClickBreakThrough()
    {
        QHUICtr_CountryBattle.Instance.RequestCheckBreakThrough(CityId);
    }

    public void OnClickRetreat()
    {
        QHUICtr_CountryBattle.Instance.RequestCheckGiveUp(CityId);
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.CountryBattle_Fight);
    }
}
