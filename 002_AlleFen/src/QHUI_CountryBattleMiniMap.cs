/*
 * Country-war minimap panel: it shows how many cities each country holds, lets the player search
 * for a city by name, and turns taps and drags on the map into the scene camera's horizontal and
 * vertical path percents. OnStart hooks into the scene's SceneCountryBattle component, then
 * converts the map's size and position into viewport fractions. Screens wider than 16:9 use one
 * formula and the rest use the UIRoot size. UpdateCameraPos turns the pointer into two 0..1
 * percents and moves both the look frame and the camera, while ResetPosition places the frame from
 * the camera's current percents.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class QHUI_CountryBattleMiniMap : UIBase
{
    protected const int mapSize = 200;
    /// <summary>
    /// Side of the look frame in map units; 200 minus it (130) is how far the frame can travel, and
    /// it is also the 130-unit span used in OnStart.
    /// </summary>
    protected const int lookSize = 70;

    protected bool isBeginDragMap = false;
    //地图实际占屏比例
    protected float mapHeight;
    protected float mapWidth;
    //查看区域占屏比例
    protected float lookScreenPercentHeight;
    protected float lookScreenPercentWidth;
    //地图中心距离边框的百分比
    protected float mapToLeft;
    protected float mapToBottom;

    protected Camera mUICamera;
    protected SceneCountryBattle sceneAi;
    /// <summary>
    /// Set at the end of the first OnStart; it limits label setup and scene hookup to one run, and
    /// it stops OnEnable from counting cities before sceneAi is known.
    /// </summary>
    protected bool isInitialize = false;

    public GameObject lookForm;
	public UILabel labelTitle;
	public UILabel[] labelCountryName;
	public UILabel[] labelCityNum;
	public UILabel labelFind;
	public UILabel labelFindTitle;
	public UILabel labelInput;

    public QHUI_CountryBattleMiniMap()
    {
    }

    // Use this for initialization
    public override void OnStart()
    {
        if (!isInitialize)
        {
            InitLabel();

            sceneAi = SceneManager.Instance.mSceneAI.GetComponent<SceneCountryBattle>();
            if (sceneAi != null)
            {
                // Registers this panel on the scene controller so the scene can reach the minimap.
                sceneAi.miniMap = this;
            }
        }


        // Position in the grandparent's local space; the formulas below add half the UI extent to
        // it, so they take that space's origin as the screen centre.
        Vector3 mapPos = transform.parent.parent.InverseTransformPoint(transform.position);

        mUICamera = UIManager.Instance.GetUICamera();

        //小地图区域长宽比例不固定，根据不同长宽比区分计算
        if ((float)Screen.width / (float)Screen.height > 1280 / 720f)
        {
            //地图高占720 * 1280,200 * 200 小地图地图高度为200 像素
            mapHeight = 0.2777778f;
            // Wider than 16:9, the UI is 720 units high and its width grows with the screen, e.g.
            // 2340x1080 gives 720/1080*2340 = 1560 units, so mapWidth = 200/1560 ≈ 0.128.
            mapWidth = 200f / ((720f / Screen.height) * Screen.width);

            //查看区域占屏比例
            lookScreenPercentHeight = 0.18055555f;
            // 130 is the map size minus lookSize, the range the frame can travel.
            lookScreenPercentWidth = 130f / ((720f / Screen.height) * Screen.width);

            //地图中心距离边框的百分比
            mapToBottom = (mapPos.y + 360) / 720f;
            // Adds half the virtual width to turn a centre-origin x into a distance from the left
            // edge, then divides by the full width to get a fraction.
            mapToLeft = (mapPos.x + (720f / Screen.height) * Screen.width / 2f) / ((720f / Screen.height) * Screen.width);
        }
        else
        {
            //地图高占720 * 1280,200 * 200 小地图地图高度为200 像素
            mapWidth = 200f / mUICamera.transform.parent.GetComponent<UIRoot>().manualWidth;
            mapHeight = 200f / mUICamera.transform.parent.GetComponent<UIRoot>().activeHeight;

            //查看区域占屏比例
            lookScreenPercentWidth = 130f / mUICamera.transform.parent.GetComponent<UIRoot>().manualWidth;
            lookScreenPercentHeight = 130f / mUICamera.transform.parent.GetComponent<UIRoot>().activeHeight;


            //地图中心距离边框的百分比
            mapToBottom = (mapPos.y + mUICamera.transform.parent.GetComponent<UIRoot>().activeHeight / 2f) / mUICamera.transform.parent.GetComponent<UIRoot>().activeHeight;
            mapToLeft = (mapPos.x + mUICamera.transform.parent.GetComponent<UIRoot>().manualWidth / 2f) / mUICamera.transform.parent.GetComponent<UIRoot>().manualWidth;
        }

        // Re-syncs the frame with the camera on every start, after the fractions are recomputed.
        ResetPosition();

        isInitialize = true;
        RefreshCityInfo();
    }

    public override void OnEnable()
    {
        // Clears both the label and the UIInput value, so a reopened panel starts with an empty
        // search.
        if (labelInput != null)
        {
            labelInput.text = string.Empty;
            labelInput.transform.parent.GetComponent<UIInput>().value = string.Empty;
        }

        if (isInitialize)
        {
            // Counts are only refreshed after the first OnStart, since sceneAi is set there.
            RefreshCityInfo();
        }
    }

    void Update()
    {

    }

    private void InitLabel()
    {
        labelTitle.text = LanguageManager.GetValue("Nation.War_NationMap");
        labelFind.text = LanguageManager.GetValue("Nation.War_Search");
        labelFindTitle.text = LanguageManager.GetValue("Nation.War_InsertCityName");

        // The order Wei, Shu, Wu matches the labelCityNum indices in RefreshCityInfo.
        labelCountryName[0].text = LanguageManager.GetValue("Nation.War_WeiCity");
        labelCountryName[1].text = LanguageManager.GetValue("Nation.War_ShuCity");
        labelCountryName[2].text = LanguageManager.GetValue("Nation.War_WuCity");

    }

    private void UpdateCameraPos(Vector3 pos)
    {
        // Reads the live pointer; viewport values run 0..1, the same units as the fractions from
        // OnStart.
        Vector3 viewPos = mUICamera.ScreenToViewportPoint(Input.mousePosition);
        float percentX = 0;
        float percentY = 0;

        // The pointer is clamped to an inner band as wide as the look region and inset by half the
        // leftover on each side; inside it the position maps linearly to 0..1. Example: a map
        // spanning 0..200 units has the band 35..165, so a pointer at 100 gives (100-35)/130 =
        // 0.5.
        if (viewPos.x <= mapToLeft - mapWidth + (mapWidth - lookScreenPercentWidth) / 2)
        {
            percentX = 0;
        }
        else if (viewPos.x >= mapToLeft - (mapWidth - lookScreenPercentWidth) / 2)
        {
            percentX = 1;
        }
        else
        {
            percentX = (viewPos.x - (mapToLeft - mapWidth + (mapWidth - lookScreenPercentWidth) / 2)) / (lookScreenPercentWidth);
        }

        // Same mapping on the vertical axis.
        if (viewPos.y <= mapToBottom - mapHeight + (mapHeight - lookScreenPercentHeight) / 2)
        {
            percentY = 0;
        }
        else if (viewPos.y >= mapToBottom - (mapHeight - lookScreenPercentHeight) / 2)
        {
            percentY = 1;
        }
        else
        {
            percentY = (viewPos.y - (mapToBottom - mapHeight + (mapHeight - lookScreenPercentHeight) / 2)) / (lookScreenPercentHeight);
        }

        // Percent 1 puts the frame at offset 0 and percent 0 at -130, so the frame moves left or
        // down from its anchor.
        lookForm.transform.localPosition = new Vector3((percentX - 1) * (200 - lookSize), (percentY - 1) * (200 - lookSize), 0);

        // Moves the scene camera along its paths; ResetPosition reads these same path percents
        // back.
        sceneAi.mCamera.SetPathPercentHorizontal(percentX);
        sceneAi.mCamera.SetPathPercentVertical(percentY);
    }

    public void ResetPosition()
    {
        // Reverse of the end of UpdateCameraPos: the frame follows the camera, e.g. after
        // MoveCameraToCity.
        float percentY = sceneAi.mCamera.verticalPath.percent;
        float percentX = sceneAi.mCamera.horizontalPath.percent;
        lookForm.transform.localPosition = new Vector3((percentX - 1) * (200 - lookSize), (percentY - 1) * (200 - lookSize), 0);
    }

	//刷新城市分布
	public void RefreshCityInfo()
	{
		QHDictionary<int, CountryBattleCity> cityList = sceneAi.cityList;
		// Each of the three countries starts at 0, so every label shows a number even when a
		// country holds no city.
		QHDictionary<CountryType, int> countNum = new QHDictionary<CountryType, int>();
		countNum.Add(CountryType.WEI, 0);
		countNum.Add(CountryType.SHU, 0);
		countNum.Add(CountryType.WU, 0);
		for(int i=0;i<cityList.keyList.Count;i++)
		{
			countNum[cityList[cityList.keyList[i]].sData.country] += 1;
		}
		
		labelCityNum[0].text = countNum[CountryType.WEI].ToString();
		labelCityNum[1].text = countNum[CountryType.SHU].ToString();
		labelCityNum[2].text = countNum[CountryType.WU].ToString();
	}

	void OnClickClose()
	{
		gameObject.SetActive(false);
	}

	void OnClickFind()
	{
		if(sceneAi != null)
		{
			QHDictionary<int, CountryBattleCity> cityList = sceneAi.cityList;
			for(int i=0;i<cityList.Count;i++)
			{
				CountryBattleCity city = cityList[cityList.keyList[i]];
				// Exact match of the typed text against each city name; the first match moves the
				// camera and re-syncs the frame, and no match shows a not-found prompt.
				if(city.mName == labelInput.text)
				{
					sceneAi.MoveCameraToCity(city);
					ResetPosition();
					return;
				}
			}

			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Nation.WarSearch_NoThisCity"));
		}
	}

    /// <summary>
    /// A tap and each drag step both move the camera to the point under the pointer.
    /// </summary>
    void OnClick()
    {
        UpdateCameraPos(Input.mousePosition);
    }

    void OnDragEnd()
    {
    }

    void OnDragStart()
    {
    }

    void OnDrag(Vector2 delta)
    {
        UpdateCameraPos(Input.mousePosition);
    }
}
