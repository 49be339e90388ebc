/*
 * Drives one city marker on the country battle map. OnStart finds the table row for id, the mini
 * ball renderer and its tween. Init needs all three: it sets the name label, flag and collider
 * size, then calls Refresh. Refresh shows the owning country through the material and flag sprite,
 * and while the city state is Dead it shows a battle effect and enables the tween. Clicks and
 * single-touch drags are forwarded to the scene's SceneCountryBattle.
 */
using UnityEngine;

public class CountryBattleCity : SceneObjectBase
{
    public int id = -1;
    public string mName = string.Empty;
    public QH_Data_CountryBattle_City tableData;
    public CountryBattle_CityInfo sData;
    public UISprite flag;
    

    public MeshRenderer miniCube;
    public GameObject battleEffect;
    public TweenScale battleTween;


    protected static SceneCountryBattle _countryBattle = null;
    public static SceneCountryBattle CountryBattle
    {
        get
        {
            // Cached in a static field shared by all cities. The scene AI object must exist on the
            // first read.
            if (_countryBattle == null)
            {
                _countryBattle = SceneManager.Instance.sceneAIObject.GetComponent<SceneCountryBattle>();
            }
            return _countryBattle;
        }
    }

    public virtual void OnStart()
    {
        tableData = TableManager.Instance.CheckTableCountryBattle_City.GetElement(id);
        if (tableData == null)
        {
            // A missing row is only logged, and OnStart carries on.
            LogManager.Instance.LogError(id + "not exsit");
        }
        miniCube = transform.FindChild("MiniBall").GetChild(0).GetComponent<MeshRenderer>();
        battleTween = miniCube.GetComponent<TweenScale>();

    }
    public void Init()
    {
        mName = LanguageManager.GetValue(tableData.CityName);
        UILabel label = transform.FindChild("Label").GetComponent<UILabel>();
        label.text = mName;
        flag = label.transform.FindChild("Flag").GetComponent<UISprite>();
        gameObject.GetComponent<BoxCollider>().size = tableData.CitySize.ToVector3();
        Refresh();
    }

    public void Refresh()
    {
        // A city absent from cityList keeps its previous sData.
        if (DataManager.Instance.data_CountryBattle.cityList.ContainsKey(id))
        {
            sData = DataManager.Instance.data_CountryBattle.cityList[id];
        }
        if (sData.country ==CountryType.WEI)
        {
            miniCube.sharedMaterial = CountryBattle.MiniWei.renderer.sharedMaterial;
            flag.spriteName = "image_WJ_08";
        }
        else if (sData.country == CountryType.SHU)
        {
            miniCube.sharedMaterial = CountryBattle.MiniShu.renderer.sharedMaterial;
            flag.spriteName = "image_WJ_10";
        }
        else
        {
            // Any country other than WEI and SHU gets this third look, not only WU.
            miniCube.sharedMaterial = CountryBattle.MiniWu.renderer.sharedMaterial;
            flag.spriteName = "image_WJ_09";
        }

        if (sData.mState == CityState.Dead)
        {
            // The effect is instantiated once and reused, placed 5 units above the city.
            if (battleEffect == null)
            {
                battleEffect = Instantiate(CountryBattle.onBattleEffect) as GameObject;
                Common.AddChildToGameObject(gameObject, battleEffect);
                battleEffect.transform.localPosition = new Vector3(0, 5f, 0);
            }
            battleTween.enabled = true;
            battleEffect.SetActive(true);
        }
        else
        {
            battleTween.enabled = false;
            // Resets the scale the tween may have left mid-animation.
            miniCube.transform.localScale = Vector3.one;
            if (battleEffect != null)
            {
                battleEffect.SetActive(false);
            }  
        }
    }

    public void OnClick()
    {
        // A born-place city can be clicked only by players of its own country.
        if (tableData.BornPlace == 1 && tableData.Country != (int)DataManager.Instance.data_CountryBattle.myCountry)
        {
            return;
        }
        CountryBattle.OnClickCity(id);
    }

    public void OnDrag(Vector2 delta)
    {
        // Multi-touch drags are ignored. Single drags are scaled per axis by config values.
        if (UICamera.touchCount > 1)
        {
            return;
        }
        float ratio_x = LocalGameConfig.GetFloatValue("CountryBattle.Xspeed");
        float ratio_y = LocalGameConfig.GetFloatValue("CountryBattle.Yspeed");

        CountryBattle.UpdateCamera(new Vector2(delta.x * ratio_x, delta.y * ratio_y));
    }
}
