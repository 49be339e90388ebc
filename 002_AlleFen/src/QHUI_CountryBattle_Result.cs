/*
 * Pop-up that tells the player whether their country won a city battle. It plays a win or loss
 * sound, shows a sentence naming the winning country and the city, and sets a matching banner.
 * OnEnable must run before SetData, because SetData reads the battle data cached there.
 */
using System;
using soldaNia.mProject.gameServer.protos;
using UnityEngine;
using Object = System.Object;

public class QHUI_CountryBattle_Result : UIBase
{

    public UILabel label;
    public UISprite sprite;
    private SData_CountryBattle data;
    private int curCityId;

    public override void OnEnable()
    {
        data = DataManager.Instance.data_CountryBattle;
        transform.localScale = Vector3.zero;
        // Scales up from zero over half a second and ignores time scale, so it still animates
        // while the game is paused.
        TweenScale tweenScale = TweenScale.Begin(this.gameObject, 0.5f, Vector3.one);
        tweenScale.method = UITweener.Method.EaseInOut;
        tweenScale.ignoreTimeScale = true;
    }

    public void SetData(int curCityId)
    {
        this.curCityId = curCityId;
        bool isSuccess = false;
        string sNationState = GameCommon.GetCountryName((CountryType)data.battleWinCountry);
        string sToCityNameID = TableManager.Instance.TableCountryBattle_City.GetElement(curCityId).CityName;
        // A win means the winning country equals the player's own, checked for each of the three
        // countries. Any other winner, including a value outside those three, counts as a loss.
        if (data.battleWinCountry == Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.SHU &&
            data.myCountry == CountryType.SHU || data.battleWinCountry == Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.WEI && data.myCountry == CountryType.WEI ||
            data.battleWinCountry == Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.WU && data.myCountry == CountryType.WU)
        {
            SoundManager.StaticPlaySE("Sound/SE/UISE_chengzhanshengli");
            isSuccess = true;
        }
        else
        {
            SoundManager.StaticPlaySE("Sound/SE/UISE_chengzhanshibai");
            isSuccess = false;
        }
        // Both templates take the same two arguments, the winning country's name and then the
        // localized city name; only the template differs.
        string sDesc = isSuccess ? string.Format(LanguageManager.GetValue("CountryBattle_01"), sNationState, LanguageManager.GetValue(sToCityNameID)) : string.Format(LanguageManager.GetValue("CountryBattle_02"), sNationState, LanguageManager.GetValue(sToCityNameID));
        label.text = sDesc;
        string sSpriteName = isSuccess ? "BK_GuoZhan_03" : "BK_GuoZhan_04";
        sprite.spriteName = sSpriteName;

    }

    public void OnCloseClick()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.CountryBattleResult);
    }
}
