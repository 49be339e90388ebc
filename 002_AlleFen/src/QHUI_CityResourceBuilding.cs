/*
 * Shows the detail window for a resource-producing city building: its level picture, a
 * description, production speed, capacity and stored amount, plus collect and upgrade buttons.
 * SetData must run first, because every other method reads the tableData and sData it stores.
 * RefreshData takes the live numbers from the building's scene script. While the window is
 * enabled, building-info replies reload sData and redraw everything, and resource replies only
 * redo RefreshData. Setting isNeedRefresh from outside defers a RefreshData call to the next
 * Update.
 */
using UnityEngine;
using AlleFen;

public class QHUI_CityResourceBuilding : UIBase {
	
	public UISprite spriteIcon;
	public UILabel labelName;
	public UILabel labelContent;
    public UILabel labelResourceStore;

    public UISprite spriteResourceIcon;

	public UIButton buttonGain;
	public UILabel labelGain;

    public UISprite resourceIcon1;
    public UISprite resourceIcon2; 

	public UILabel labelSpeedValue;
	public UILabel labelMaxStoreValue;
	public UILabel labelMaxStore;
	public UILabel labelSpeed;

    public UILabel labellevel;
    public GameObject levelUpInfo;

    protected QH_Data_Building tableData;
	protected SData_Building sData;

    /// <summary>
    /// Set by other code to ask for a RefreshData on the next frame; Update clears it afterwards.
    /// </summary>
    public bool isNeedRefresh;


	public override void OnStart(){
        base.OnStart();
    }

    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify(130, OnReceiveBuildinginfo);
        GGameMsgProcess.Instance.AddMsgNotify(181, OnReceiveResourceInfo); 
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(130, OnReceiveBuildinginfo);
        GGameMsgProcess.Instance.DeleteMsgNotify(181, OnReceiveResourceInfo);
        base.OnDisable();
    }

    /// <summary>
    /// Building type 7 uses the residence collect label. Every other type falls back to the sawmill
    /// label.
    /// </summary>
    private string GetGainButtonText()
    {
        string result = string.Empty;
        switch (tableData.Type)
        {
            case 7:
                result = "Building.CollectTaxButton_Residence";
                    break;
            default:
                result = "Building.CollectTaxButton_Sawmill";
                    break;
        }

        return result;
    }

	/// <summary>
	/// Picks the picture from "level:sprite" entries: the loop keeps the last entry whose level is
	/// at or below the building level, and stops at the first higher one. For example, "1:a",
	/// "5:b", "10:c" at level 7 give "b". The sprite is then scaled so its longer side is 377: a
	/// 500×250 sprite becomes 377×188.
	/// </summary>
	public void SetData(QH_Data_Building mData,SData_Building sdata){
		tableData = mData;
		sData = sdata;

        levelUpInfo.GetComponent<QHUI_BuildingLevelUpInfo>().SetData(sdata);
        levelUpInfo.gameObject.SetActive(false);

		string picturename = string.Empty;
		for(int i=0;i<tableData.BuildingPicture.Count;i++){
			string []aa = tableData.BuildingPicture[i].Split(':');
			int levell = int.Parse(aa[0]);
			if(levell > sdata.level){
				break;
			}
			picturename = aa[1];
		}
		spriteIcon.spriteName = picturename;
		UISpriteData spriteData = spriteIcon.atlas.GetSprite(spriteIcon.spriteName);
		if(spriteData.width>spriteData.height){
			spriteIcon.width = 377;
			spriteIcon.height = Mathf.FloorToInt((float)spriteData.height*(377f/(float)spriteData.width));
		}else{
			spriteIcon.height = 377;
			spriteIcon.width = Mathf.FloorToInt((float)spriteData.width*(377f/(float)spriteData.height));
		}

		labelMaxStore.text = GetMaxStoreDesc();
		labelSpeed.text = GetSpeedDesc();

		labelGain.text = LanguageManager.GetValue(GetGainButtonText());

		RefreshData();
	}

    void Update()
    {
        if (isNeedRefresh)
        {
            RefreshData();
            isNeedRefresh = false;

        }
    }

	/// <summary>
	/// Reads the production speed per hour, the capacity and the stored amount from the building's
	/// script in the city scene, found by sData.id. Collecting is enabled only when something is
	/// stored.
	/// </summary>
	public void RefreshData(){
		int level = 0;
		if(sData!=null){
			level = sData.level;
		}

		labelName.text = LanguageManager.GetValue(tableData.Name);

		labellevel.text = string.Empty;
		CityResourceBuilding script = (CityResourceBuilding)SceneManager.Instance.sceneAIObject.GetComponent<SceneCityMain>().GetBuildingScript(sData.id);
        
		resourceIcon1.spriteName = GetResourceIcon();
		resourceIcon2.spriteName = GetResourceIcon();
        spriteResourceIcon.spriteName = GetResourceIcon();

		labelContent.text = GetDesc();


		labelSpeedValue.text = script.mResourceData.GetProduceSpeedHour().ToString();
		labelMaxStoreValue.text = script.mResourceData.maxStoreValue.ToString();
		labelResourceStore.text = script.mStoreResource.ToString();

		if(script.mStoreResource <= 0){
			buttonGain.isEnabled = false;
		}else{
			buttonGain.isEnabled = true;
		}
	}

    /// <summary>
    /// Type 7 shows the money icon and type 21 the stone icon. Any other type gets an empty sprite
    /// name.
    /// </summary>
    protected string GetResourceIcon()
    {
		string result = string.Empty;

        switch (tableData.Type)
        {
            case 7:
                {
                    result = GameCommon.GetNoFormIconName(RESOURCE_TYPE.MONEY);
                    break;
                }
		case 21:
			{
				result = GameCommon.GetNoFormIconName(RESOURCE_TYPE.STONE);
				break;	
			}
        }

		return result;
    }

    /// <summary>
    /// Text keys by building type: 7 is the residence, 21 the quarry and 3 the sawmill. Unknown
    /// types give an empty string. The two methods below use the same mapping.
    /// </summary>
    protected string GetDesc()
    {
        string result = string.Empty;

        switch (tableData.Type)
        {
            case 7:
                {
                    result = LanguageManager.GetValue("Building.Desc_Residence");
                    break;
                }
		case 21:
			{
				result = LanguageManager.GetValue("Building.Desc_Quarry");
				break;
			}
        case 3:
            {
                result = LanguageManager.GetValue("Building.Desc_Sawmill");
                break;
            }
        }

        return result;
    }

    protected string GetSpeedDesc()
    {
        string result = string.Empty;

        switch (tableData.Type)
        {
            case 7:
                {
                    result = LanguageManager.GetValue("Building.Residence_UpgradeDesc_ProduceSpeed");
                    break;
                }
		case 21:
			{
				result = LanguageManager.GetValue("Building.Quarry_Porduction");
				break;
			}
        case 3:
            {
                result = LanguageManager.GetValue("Building.Sawmill_UpgradeDesc_ProduceSpeed");
                break;
            }
        }

        return result;
    }

    protected string GetMaxStoreDesc()
    {
        string result = string.Empty;

        switch (tableData.Type)
        {
            case 7:
                {
                    result = LanguageManager.GetValue("Building.Residence_UpgradeDesc_Money");
                    break;
                }
		case 21:
			{
				result = LanguageManager.GetValue("Building.Quarry_MaxHold");
				break;
			}
        case 3:
            {
                result = LanguageManager.GetValue("Building.Sawmill_UpgradeDesc_Wood");
                break;
            }
        }

        return result;
    }

	/// <summary>
	/// At max level this only shows an error prompt. Otherwise it opens the level-up window and
	/// hands it this window's type along with the data.
	/// </summary>
	public void OnClickLevelUpButton(){
		if(tableData.MaxLevel <= sData.level){
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_UpgradeBuilding_Err03"));
		}else{
			if(UIManager.Instance.OpenUIWindow(UITYPE.BUILDINGLEVELUP,SHOW_EFFECT.NONE)){
				QHUI_CityBuildingLevelUp script = UIManager.Instance.GetWindowScript<QHUI_CityBuildingLevelUp>(UITYPE.BUILDINGLEVELUP);
				script.SetData(tableData,sData,UITYPE.BUILDINGRESOURCE);
			}
		}
	}

	/// <summary>
	/// Sends the collect request and closes the window at once, without waiting for the reply.
	/// </summary>
	public void OnClickGainButton(){
		GGameMsgProcess.Instance.RequestGainBuildingResource(sData.id,tableData.Type);
		UIManager.Instance.CloseUIWindow(UITYPE.BUILDINGRESOURCE);
	}
	
	public void OnClickCloseButton(){
		OnTween1();
	}

	private void CloseWindow()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.BUILDINGRESOURCE);
	}
	
	/// <summary>
	/// Plays the open scale tween backwards and closes the window when the tween finishes.
	/// </summary>
	private void OnTween1()
	{
		EventDelegate eventDelegate = new EventDelegate(this, "CloseWindow");
		TweenScale ts = GetComponent<TweenScale>();
		ts.PlayReverse();
		ts.onFinished.Add(eventDelegate);
	}

    /// <summary>
    /// Reloads this building's server data by id, because the level may have changed. It then
    /// repeats SetData's picture selection, sizing and labels, without touching the level-up info
    /// panel.
    /// </summary>
    private void  OnReceiveBuildinginfo(GTCPMessage msg)
    {
        sData = DataManager.Instance.data_buildings.buildingList[sData.id];

		string picturename = string.Empty;
		for(int i=0;i<tableData.BuildingPicture.Count;i++){
			string []aa = tableData.BuildingPicture[i].Split(':');
			int levell = int.Parse(aa[0]);
			if(levell > sData.level){
				break;
			}
			picturename = aa[1];
		}
		spriteIcon.spriteName = picturename;
		UISpriteData spriteData = spriteIcon.atlas.GetSprite(spriteIcon.spriteName);
		if(spriteData.width>spriteData.height){
			spriteIcon.width = 377;
			spriteIcon.height = Mathf.FloorToInt((float)spriteData.height*(377f/(float)spriteData.width));
		}else{
			spriteIcon.height = 377;
			spriteIcon.width = Mathf.FloorToInt((float)spriteData.width*(377f/(float)spriteData.height));
		}
		
		labelMaxStore.text = GetMaxStoreDesc();
		labelSpeed.text = GetSpeedDesc();

		labelGain.text = LanguageManager.GetValue(GetGainButtonText());

		RefreshData();
    }

    private void OnReceiveResourceInfo(GTCPMessage msg)
    {
        RefreshData();

    }
}
