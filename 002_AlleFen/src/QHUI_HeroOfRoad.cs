/*
 * Builds the hub screen for the chapter features. There is one pooled grid item per chapter
 * received from the server, each showing its name, uses, level lock and country styling. Clicking
 * an item checks the level limit and remaining uses, then opens the window for that chapter type.
 * The list is rebuilt on start and on each refresh event while enabled. Closing plays the scale
 * tween in reverse and shuts the window when it finishes.
 */
using UnityEngine;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using Country = soldaNia.mProject.gameServer.protos.Sm_HeroOfRoad_ChapterInfo.Country;
using AlleFen;

public class QHUI_HeroOfRoad : UIBase
{
    public UILabel title;
    public QH_Grid grid;
    public GameObject item;
    /// <summary>
    /// Set to the running window in OnStart, so other code can reach it through the class.
    /// </summary>
    public static QHUI_HeroOfRoad instence;

    /// <summary>
    /// Replaced in InitUIData with the server chapter data, and read by OnItemClick to check that a
    /// chapter is open.
    /// </summary>
    private QHDictionary<int, Sm_HeroOfRoad_ChapterInfo> chapterInfoDics = new QHDictionary<int, Sm_HeroOfRoad_ChapterInfo>();
    public override void OnEnable()
    {
		EventManager.Instance.OnNoticeHeroOfRoadRefresh += InitUIData;
    }

    public override void OnDisable()
    {
		EventManager.Instance.OnNoticeHeroOfRoadRefresh -= InitUIData;
    }	
    public override void OnStart()
    {
        title.text = LanguageManager.GetValue("HeroRoad_TitleTxt");
        instence = this;
		InitUIData ();
    }

    private void InitUIData()
    {
        chapterInfoDics = DataManager.Instance.data_HeroOfRoad.chapterInfoDics;

        List<GameObject> itemObjList = Common.GetCanUseItemList(grid.gameObject);
        // Goes through the chapters in keyList order.
        for (int i = 0; i < chapterInfoDics.keyList.Count; i++)
        {
            int chapterKey = chapterInfoDics.keyList[i];
            Sm_HeroOfRoad_ChapterInfo chapterInfo = chapterInfoDics[chapterKey];
            QHUI_HeroOfRoad_Item uiItem = Common.GetNewItemObj<QHUI_HeroOfRoad_Item>(itemObjList, grid.gameObject, item);
            uiItem.name = string.Format("Item{0:D4}", i);
            // A chapter with no config row still takes a pooled item and a name, but its display
            // is not filled in.
            if (!TableManager.Instance.TableHeroOfRoad_Content.Contains(chapterKey))
            {
                continue;
            }
            QH_Data_HeroOfRoad_Content chapterContent = TableManager.Instance.TableHeroOfRoad_Content.GetElement(chapterKey);

            HeroOfRoadType type = (HeroOfRoadType)chapterContent.Type;
            string funcName = LanguageManager.GetValue(chapterContent.FuncName);
            string funcDes = LanguageManager.GetValue(chapterContent.FuncDes);


            // For Normal, Extra and TreasureHunter chapters the configured limit minus the fights
            // used is shown, for example 5 − 2 = 3. For other types the stored count is shown as
            // it is.
            int surplusTime = type == HeroOfRoadType.Normal || type == HeroOfRoadType.Extra || type == HeroOfRoadType.TreasureHunter ? chapterContent.FightTimes - chapterInfo.chapterFightTime : chapterInfo.chapterFightTime;
            string surplusTimeDes = string.Format(LanguageManager.GetValue(chapterContent.SurplusTimeDes), surplusTime);

            int playerLevel = DataManager.Instance.data_player.level;
            //契丹按钮灰白
            bool isOpen = DataManager.Instance.data_player.level >= chapterContent.LevelLimit;
            string funcBackground = isOpen ? chapterContent.FuncOpenIcon : chapterContent.FuncCloseIcon;
            string levelLimitDes = string.Format(LanguageManager.GetValue("HeroOfLoad_LvLimit"), chapterContent.LevelLimit);
			// The country decorations on the grid child at the same position are hidden first.
			// This assumes the grid's child order matches the loop index.
			UISprite titile1= grid.transform.GetChild (i).gameObject.transform.Find ("CountryName").GetComponent<UISprite>();
			titile1.gameObject.SetActive (false);
			UILabel titile2 = grid.transform.GetChild (i).gameObject.transform.Find ("Describingcountries").GetComponent<UILabel>();
			titile2.gameObject.SetActive (false);
			UISprite titile3= grid.transform.GetChild (i).gameObject.transform.Find ("CountrySeal").GetComponent<UISprite>();
			titile3.gameObject.SetActive (false);

            //国家背景图,主背景图暂时没有国家背景图，国家印章图
            int country = (int)chapterInfo.country;
            string bgName = string.Empty;
            string bg1name=string.Empty;
            string titile=string.Empty;
            string title1=string.Empty;
            Color nameColor = Color.white;
            string title3_=string.Empty;
            // WEI, SHU and WU each set the background sprite, the prompt texts and a name color.
            // ALL, or any other value, leaves them empty and the color white.
            switch (country)
            {
                case (int)Country.WEI:
                    bgName = "BT_Hero_"+ "08";
				title1=LanguageManager.GetValue("HeroRoad_TitlePromptWei");
				title3_=LanguageManager.GetValue("HeroRoad_TitlePromptWei");
				bg1name= "BT_Hero_"+ "08";
                    titile= LanguageManager.GetValue("CountryBattle_Wei");
                    nameColor = new Color(41 / 255F, 170 / 255F, 230 / 255F);
                    break;
                case (int)Country.SHU:
                    bgName = "BT_Hero_"+ "08";
				bg1name= "BT_Hero_"+ "08";
                    titile= LanguageManager.GetValue("CountryBattle_Shu");
				title1=LanguageManager.GetValue("HeroRoad_TitlePromptShu");
				title3_=LanguageManager.GetValue("HeroRoad_TitlePromptShu");
                    nameColor = new Color(0/ 255F, 204 / 255F, 59 / 255F);
                    break;
                case (int)Country.WU:
                    bgName = "BT_Hero_"+ "08";
				bg1name= "BT_Hero_"+ "08";
                    titile= LanguageManager.GetValue("CountryBattle_Wu");
				    title1=LanguageManager.GetValue("HeroRoad_TitlePromptWu");
				    title3_=LanguageManager.GetValue("HeroRoad_TitlePromptWu");
                    nameColor = new Color(233 / 255F, 122 / 255F, 32 / 255F);
                    break;
                case (int)Country.ALL:
                    bgName = string.Empty;
                    break;
            }
            string title3 = string.Empty;

            uiItem.SetUIData(funcName, surplusTimeDes, funcBackground, funcDes, levelLimitDes, bgName,bg1name,title3,isOpen,nameColor,title1,title3_);
            // The chapter key is sent to OnItemClick as its argument.
            uiItem.SetEvent(gameObject, "OnItemClick", chapterKey);
        }
		// Turns the country name sprite back on for grid children 0, 1 and 3 only, so the grid
		// must have at least four children here.
		UISprite t= grid.transform.GetChild (0).gameObject.transform.Find ("CountryName").GetComponent<UISprite>();
		UISprite w=grid.transform.GetChild (3).gameObject.transform.Find ("CountryName").GetComponent<UISprite>();
		UISprite s= grid.transform.GetChild (1).gameObject.transform.Find ("CountryName").GetComponent<UISprite>();
		if (s != null) {
			s.gameObject.SetActive (true);

		}
		if (t != null) {
			t.gameObject.SetActive (true);

		}
		if (w != null) {
			w.gameObject.SetActive (true);

		}
        Common.UnActiveUnuseItem(itemObjList);
        grid.SetPosition();

        // Scrolls back to the start after each rebuild.
        grid.transform.parent.GetComponent<UIScrollView>().horizontalScrollBar.value = 0;
    }

    /// <summary>
    /// funcId is the chapter key given in SetEvent. The checks run in order: config row present,
    /// player level, chapter present in the server data, uses remaining. Only then is a window
    /// opened.
    /// </summary>
    private void OnItemClick(int funcId)
    {
        if (!TableManager.Instance.TableHeroOfRoad_Content.Contains(funcId))
        {
            return;
        }
        QH_Data_HeroOfRoad_Content chapter = TableManager.Instance.TableHeroOfRoad_Content.GetElement(funcId);

        //等级限制判断
        int level = DataManager.Instance.data_player.level; ;
        if (level < chapter.LevelLimit)
        {
            string des = LanguageManager.GetValue("Common.Prompt_LvNotEnough");
            // The level is filled in only when the localized text has a {0} placeholder.
            if (des.Contains("{0}"))
            {
                des = string.Format(des, chapter.LevelLimit);
            }
            UIManager.Instance.PushPrompt(des);
            return;
        }
        //没开放功能
        if (!chapterInfoDics.ContainsKey(funcId))
        {
            return;
        }
        
        Sm_HeroOfRoad_ChapterInfo chapterInfo = chapterInfoDics[funcId];

        HeroOfRoadType type = (HeroOfRoadType)chapter.Type;
        int surplusTimes = type == HeroOfRoadType.Normal || type == HeroOfRoadType.Extra || type == HeroOfRoadType.TreasureHunter ? chapter.FightTimes - chapterInfo.chapterFightTime : chapterInfo.chapterFightTime;
        // An empty count blocks only Normal and Extra chapters. TreasureHunter and the other types
        // go on to their windows even at zero.
        if (surplusTimes <= 0)
        {
            if (type == HeroOfRoadType.Normal || type == HeroOfRoadType.Extra)//契丹宝藏增次数10.11
            {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("HeroOfRoad.TodayCountIsZero"));
                return;
            }
        }

        if (type == HeroOfRoadType.Normal)
        {
            // The detail window is given the chapter id only when it actually opened.
            if (UIManager.Instance.OpenUIWindow(UITYPE.HEROOFROADTYPE1, SHOW_EFFECT.NONE))
            {
                QHUI_HeroOfRoadType1 script = UIManager.Instance.GetWindowScript<QHUI_HeroOfRoadType1>(UITYPE.HEROOFROADTYPE1);
                script.SetUIData(funcId);
            }
        }
        else if (type == HeroOfRoadType.Extra)
        {
            if (UIManager.Instance.OpenUIWindow(UITYPE.HEROOFROADTYPE1, SHOW_EFFECT.NONE))
            {
                QHUI_HeroOfRoadType1 script = UIManager.Instance.GetWindowScript<QHUI_HeroOfRoadType1>(UITYPE.HEROOFROADTYPE1);
                script.SetUIData(funcId);
            }
        }
        else if (type == HeroOfRoadType.TreasureHunter)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.FindTreasure, SHOW_EFFECT.NONE);
        }
        else if (type == HeroOfRoadType.MysteriousCave)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.MysteriousCave, SHOW_EFFECT.NONE);
        }
    }

    private void OnCloseBtnClick()
    {
        // The close button plays the scale tween in reverse and closes the window afterwards.
        OnTween1();
    }

    private void CloseWindow()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.HEROOFROAD);
    }

    private void OnTween1()
    {

        EventDelegate ed = new EventDelegate(this, "CloseWindow");

        TweenScale ts = GetComponent<TweenScale>();
        ts.PlayReverse();
        ts.onFinished.Add(ed);
    }

    /// <summary>
    /// Another close path: it slides the window out to the left over 0.3 s, then closes it.
    /// </summary>
    private void OnTween2()
    {
        EventDelegate ed = new EventDelegate(this, "CloseWindow");
        TweenManager.PositionOutLeft(gameObject, 0.3f, ed);
    }
}
