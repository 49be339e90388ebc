/*
 * Loading screen that persists across scene loads. OnShow fills in its content for the target
 * scene: a logo and login tip for login, the country-battle texts, or a random tip and background
 * for other scenes. SetValue moves the progress bar, and OnDisable drops the background texture.
 */
using UnityEngine;

public class QHUI_Loading : UIBase
{
    public UITexture spriteImageTex;
    public UISlider  mProgressBar;
    public UILabel   labelTips;
    public UILabel   labelCountryBattleDesc;
    public UILabel   labelCountryBattleDesc34;
    public string[] spriteNames;
    public UITexture Logo;

    void Awake( )
    {
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Starts with the country-battle panel and the logo hidden, so each branch turns on only what
    /// it needs.
    /// </summary>
    public void OnShow(SCENETYPE type)
    {
        labelCountryBattleDesc.transform.parent.gameObject.SetActive(false);
        Logo.gameObject.SetActive(false);
        if (type == SCENETYPE.LOGIN)
        {
            Logo.gameObject.SetActive(true);
            string loginStr = LocalGameConfig.GetStringValue("Loading.MainTips");
            // Cleared first, so an empty login tip config leaves no tip from the last showing.
            labelTips.text = string.Empty;
            if (!string.IsNullOrEmpty(loginStr))
            {
                // The config is a comma-separated list of language keys; one is chosen at random,
                // with the upper bound of Random.Range excluded so every index is valid.
                string[] arraySplit = loginStr.Split(',');
                if (arraySplit.Length > 0)
                {
                    labelTips.text = LanguageManager.GetValue(arraySplit[Random.Range(0, arraySplit.Length)]);
                }
            }

            Texture2D tex = ResourceManager.Instance.GetManualResource("Texture/Loading/Loading_DengLu", typeof(Texture2D)) as Texture2D;
            Texture2D texLogo = ResourceManager.Instance.GetManualResource("Texture/武极三国logo-512", typeof(Texture2D)) as Texture2D;
            // Textures that fail to load leave the current ones in place.
            if (tex != null)
            {
                spriteImageTex.mainTexture = tex;
            }
            if (texLogo != null)
            {
                Logo.mainTexture = texLogo;
            }
        }
        else if (type == SCENETYPE.COUNTRYBATTLE)
        {
            labelCountryBattleDesc.transform.parent.gameObject.SetActive(true);

            string myCountry = string.Empty;
            // Any country other than SHU or WU gets the Wei text.
            if (DataManager.Instance.data_CountryBattle.myCountry == CountryType.SHU) 
            {
                myCountry = LanguageManager.GetValue("CountryBattle_Shu");
            }
            else if (DataManager.Instance.data_CountryBattle.myCountry == CountryType.WU)
            {
                myCountry = LanguageManager.GetValue("CountryBattle_Wu");

            }
            else
            {
                myCountry = LanguageManager.GetValue("CountryBattle_Wei");
            }
            // The server name key is built from the server id mod 200 plus 1, so id 403 reads
            // "Common.CBServerName_4".
            string serverName = LanguageManager.GetValue("Common.CBServerName_" + (DataManager.Instance.data_CountryBattle.countryBattleServerId % 200 + 1));

            if (DataManager.Instance.data_CountryBattle.isEnterWithLeague)
            {
                labelCountryBattleDesc34.text = string.Format(LanguageManager.GetValue("Loading.CountryBattle_Txt_Alliance"), serverName, myCountry);
            }
            else
            {
                labelCountryBattleDesc34.text = string.Format(LanguageManager.GetValue("Loading.CountryBattle_Txt_Alone"), serverName, myCountry);
            }

            // The rule text joins two language entries into one label.
            labelCountryBattleDesc.text = LanguageManager.GetValue("Loading.CountryBattle_Rule_Txt01");            
            labelCountryBattleDesc.text += LanguageManager.GetValue("Loading.CountryBattle_Rule_Txt02");
        }
        else
        {
            string loginStr = LocalGameConfig.GetStringValue("Loading.Tips");
            if (!string.IsNullOrEmpty(loginStr))
            {
                string[] arraySplit = loginStr.Split(',');
                if (arraySplit.Length > 0)
                {
                    labelTips.text = LanguageManager.GetValue(arraySplit[Random.Range(0, arraySplit.Length)]);
                }
            }
            ResetSprite();
        }
        // OnShow runs base.OnStart itself each time, after the content is set.
        base.OnStart();

        // The optional "SpriteBack" child, if present, gets the bar sprite at double scale.
        Transform backSpr = this.transform.Find("SpriteBack");
        if (backSpr != null)
        {
            backSpr.GetComponent<UISprite>().spriteName = "Loading_Bar";
            backSpr.transform.localScale = new Vector3(2, 2, 0);
        }
    }

    /// <summary>
    /// Picks a random name from spriteNames, which must not be empty, and loads it from
    /// Texture/Loading.
    /// </summary>
    void ResetSprite()
    {
        int randValue = Random.Range(0, spriteNames.Length);
        string spriteName = spriteNames[randValue];

        Texture2D tex = ResourceManager.Instance.GetManualResource("Texture/Loading/" + spriteName, typeof(Texture2D)) as Texture2D;
        if (tex != null)
        {
            spriteImageTex.mainTexture = tex;
        }
    }

    void Start( )
    {

    }

    void Update( )
    {

    }

    /// <summary>
    /// Does nothing when no progress bar is assigned.
    /// </summary>
    public void SetValue(float value)
    {
        if (mProgressBar != null)
        {
            mProgressBar.value = value;
        }
    }

    /// <summary>
    /// Drops the background texture reference when hidden; the next OnShow assigns one again.
    /// </summary>
    public override void OnDisable( )
    {
        if (spriteImageTex != null && spriteImageTex.mainTexture != null)
        {
            spriteImageTex.mainTexture = null;
        }
    }
}
