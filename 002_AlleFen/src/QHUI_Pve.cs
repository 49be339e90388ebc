/*
 * Drives the PVE chapter screen. It picks a chapter, fills a pooled set of stage icons from
 * chapter table data and the player's saved stage data, shows star progress with three reward
 * boxes, and switches between common and elite difficulty. Refresh resolves curChapterId from
 * paramType, and initChapterData then redraws the arrows, the map, the title, the reward boxes and
 * the icons. While the window is enabled, SM_PVE server messages reach OnReceivePve, which redraws
 * the boxes, refreshes everything or updates icon data depending on the action. The chapter map is
 * drawn by mapCamera into a half-screen RenderTexture shown on mapTexture; the texture is created
 * lazily and released in InitializeMap and OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using AlleFen;
using System.Collections;
using System;

using soldaNia.mProject.gameServer.protos;
public class QHUI_Pve : UIBase
{
    public GameObject stageGObj;
    public UILabel labelTitle;

    public UISprite spriteRwsOpen1;
    public UISprite spriteRwsClose1;
    public GameObject canGetEffect1;

    public UISprite spriteRwsOpen2;
    public UISprite spriteRwsClose2;
    public GameObject canGetEffect2;

    public UISprite spriteRwsOpen3;
    public UISprite spriteRwsClose3;
    public GameObject canGetEffect3;

    public UISlider sliderPross;
    public UILabel labelProssValue;
    public UILabel labelProcessMax;

    public UILabel[] labelStarList;

    public GameObject stageContainer;
    public GameObject gotoPre;
    public GameObject gotoNext;
    public GameObject unAttackEffect;
    public GameObject rightContainer;

    public GameObject taskMark;
    public GameObject dailyMark;

    public UILabel instanceDes;
    public UISprite instanceIcon;
    public GameObject frameEffect;

    private bool isOpenReward = false;
    public GameObject mToaster;

    private int stageId;
    /// <summary>
    /// Consumed once by Refresh: LatestStage or CurrentStage picks curChapterId and is then reset
    /// to None, so later refreshes keep the chapter already shown.
    /// </summary>
    private ParamType paramType;

    /// <summary>
    /// Pool of instantiated stage icons in display order. getStageScript reuses or grows it, and
    /// initChapterData hides every entry past the number it filled. The local list in
    /// initChapterData has the same name but is a different list.
    /// </summary>
    private QHList<QHUI_StageIcon> stageList = new QHList<QHUI_StageIcon>();
    /// <summary>
    /// Chapter being displayed, -1 until Refresh sets it. Stage ids map to chapters by integer
    /// division by 1000, so stage 2007 belongs to chapter 2.
    /// </summary>
    private int curChapterId = -1;

    /// <summary>
    /// Index of the reward box clicked last, or -1. It is set after the reward window opens and
    /// reset to -1 at the end of each RefreshRwardBox.
    /// </summary>
    private int idx = -1;

    public GameObject[] mapList;

    /// <summary>
    /// Index in mapList of the map now active, or -1 before the first LoadMap.
    /// </summary>
    private int currentMap = -1;

    public GameObject guide;

    public UITexture mapTexture;
    public GameObject mapCamera;

    public GameObject popMenu;

    public override void OnStart()
    {
        // Handlers are added only once per instance. Adding them again on each start would stack
        // duplicate components on the same sprites.
        if (!isUIInitialized)
        {
            isUIInitialized = true;

            // Each box has its open sprite and its closed sprite wired to OnClickGetRewards with
            // the same index (0, 1 or 2). Either state therefore opens the same reward window.
            QH_ButtonMessage tempButtonMessage1 = spriteRwsClose1.gameObject.AddComponent<QH_ButtonMessage>();
            tempButtonMessage1.data.reciever = this.gameObject;
            tempButtonMessage1.data.function = "OnClickGetRewards";
            tempButtonMessage1.data.message = 0;

            QH_ButtonMessage tempButtonMessage2 = spriteRwsClose2.gameObject.AddComponent<QH_ButtonMessage>();
            tempButtonMessage2.data.reciever = this.gameObject;
            tempButtonMessage2.data.function = "OnClickGetRewards";
            tempButtonMessage2.data.message = 1;
            
            QH_ButtonMessage tempButtonMessage3 = spriteRwsClose3.gameObject.AddComponent<QH_ButtonMessage>();
            tempButtonMessage3.data.reciever = this.gameObject;
            tempButtonMessage3.data.function = "OnClickGetRewards";
            tempButtonMessage3.data.message = 2;

            QH_ButtonMessage tempButtonMessage4 = spriteRwsOpen1.gameObject.AddComponent<QH_ButtonMessage>();
            tempButtonMessage4.data.reciever = this.gameObject;
            tempButtonMessage4.data.function = "OnClickGetRewards";
            tempButtonMessage4.data.message = 0;

            QH_ButtonMessage tempButtonMessage5 = spriteRwsOpen2.gameObject.AddComponent<QH_ButtonMessage>();
            tempButtonMessage5.data.reciever = this.gameObject;
            tempButtonMessage5.data.function = "OnClickGetRewards";
            tempButtonMessage5.data.message = 1;

            QH_ButtonMessage tempButtonMessage6 = spriteRwsOpen3.gameObject.AddComponent<QH_ButtonMessage>();
            tempButtonMessage6.data.reciever = this.gameObject;
            tempButtonMessage6.data.function = "OnClickGetRewards";
            tempButtonMessage6.data.message = 2;
			
		}
        base.OnStart();
        // Runs on every start, not only the first, so the task and daily marks are hidden each
        // time the window starts.
        InitMissionState();
	}

    #region 相机改动
    protected Camera mapRealCamera;
    private RenderTexture mapRender;
   
    /// <summary>
    /// 设置显示相机贴图
    /// </summary>
    public void InitializeMap()
    {
        // Releasing the previous texture before replacing it keeps repeated calls from holding old
        // render targets.
        if (mapRender != null)
        {
            if (mapRender.IsCreated())
            {
                mapRender.Release();
            }
            mapRender = null;
        }
        // Half the screen size on each axis, with no depth buffer. For example, a 1920x1080 screen
        // gives a 960x540 texture.
        mapRender = new RenderTexture(Screen.width / 2, Screen.height / 2, 0);
        mapRealCamera = mapCamera.GetComponent<Camera>();
        mapRealCamera.targetTexture = mapRender;
        mapTexture.mainTexture = mapRender;
    }
    #endregion

    public override void OnEnable()
    {
        // Paired with the removals in OnDisable, so a hidden window receives neither PVE server
        // messages nor mission-state events.
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_PVE, OnReceivePve);
        EventManager.Instance.OnNotifyMissionState += InitMissionState;

        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_PVE, OnReceivePve);
        EventManager.Instance.OnNotifyMissionState -= InitMissionState;
        base.OnDisable();
    }

    void OnDestroy()
    {
        if (mapRender != null)
        {
            if (mapRender.IsCreated())
            {
                mapRender.Release();
            }
            mapRender = null;
        }
    }

    void SetHardState(HardType hardType)
    {
        // With elite levels locked, the whole difficulty toggle is hidden. Otherwise its icon,
        // frame effect and label describe the mode the button switches to: in common mode the
        // label offers elite, and in elite mode it offers common.
        if (!QHUICtrl_Pve.EliteLevelIsOpen())
        {
            instanceIcon.gameObject.SetActive(false);
            return;
        }
        instanceIcon.gameObject.SetActive(true);
        if (hardType == HardType.CommonLevel)
        {
            instanceIcon.spriteName = "image_PVE_BT_01";
            frameEffect.gameObject.SetActive(false);
            instanceDes.text = LanguageManager.GetValue("PVE_GoHardMission");
        }
        else if (hardType == HardType.EliteLevel)
        {
            instanceIcon.spriteName = "image_PVE_BT_02";
            frameEffect.gameObject.SetActive(true);
            instanceDes.text = LanguageManager.GetValue("PVE_GoNormalMission");
        }
    }
    public override void Refresh()
    {
        // Any other paramType, such as None, leaves curChapterId unchanged, so a server sync
        // redraws the chapter already on screen.
        if (paramType == ParamType.LatestStage)
        {
            paramType = ParamType.None;
            curChapterId = QHUICtrl_Pve.Instance.LastChapterId(QHUICtrl_Pve.Instance.paramData.hardType);
        }
        else if (paramType == ParamType.CurrentStage)
        {
            paramType = ParamType.None;
            // The current stage id divided by 1000 gives its chapter; for example, 3005 gives
            // chapter 3.
            curChapterId = DataManager.Instance.sData_Pve.CurrentStageId / 1000;
        }
        int parentChapterId = TableManager.Instance.TablePVEChapter.GetElement(curChapterId).ParentChapterID;
        initChapterData();
    }

    public void SetData(HardType hardType, InstanceType instanceType, ParamType paramType)
    {
        // Difficulty and instance type live in the controller's shared paramData, which Refresh
        // and initChapterData read, so they must be stored before Refresh runs.
        QHUICtrl_Pve.Instance.paramData.SetParamData(instanceType, hardType);
        this.paramType = paramType;
        Refresh();
    }

    public void SetData(ParamType paramType)
    {
        this.paramType = paramType;
        Refresh();
    }

    void InitMissionState()
    {
        taskMark.SetActive(false);
        dailyMark.SetActive(false);
    }

    public void OnClickSwitchHard()
    {
        // Toggles the difficulty, then jumps to the latest chapter of the new mode through
        // LatestStage. The new-player guide is notified only when switching from common to elite.
        if (QHUICtrl_Pve.Instance.paramData.hardType == HardType.CommonLevel)
        {
            //新手引导
            if (NewPlayerGuideManager.Instance.isGuideOpen)
            {
                NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.OnClickElite);
            }

            QHUICtrl_Pve.Instance.paramData.hardType = HardType.EliteLevel;
        }
        else if (QHUICtrl_Pve.Instance.paramData.hardType == HardType.EliteLevel)
        {
            QHUICtrl_Pve.Instance.paramData.hardType = HardType.CommonLevel;
        }
        SetHardState(QHUICtrl_Pve.Instance.paramData.hardType);
        paramType = ParamType.LatestStage;
        Refresh();
    }

    public void OnClickTaskMark()
    {
        // During the guide's auto-open-UI step the window only closes and the mission window is
        // not opened.
        if (NewPlayerGuideManager.Instance.mCurrentEvent == PlayerGuideType.isAutoOpenUI)
        {
            OnClickClose();
            return;
        }
        UIManager.Instance.OpenUIWindow(UITYPE.MISSION_COMMON, SHOW_EFFECT.NONE);
        OnClickClose();
    }

    public void OnClickDailyMark()
    {
        if (NewPlayerGuideManager.Instance.mCurrentEvent == PlayerGuideType.isAutoOpenUI)
        {
            OnClickClose();
            return;
        }
        UIManager.Instance.OpenUIWindow(UITYPE.MISSION_DAILY, SHOW_EFFECT.NONE);
        OnClickClose();
    }
	
    /// <summary>
    /// 点击返回按钮
    /// </summary>
    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.PVE);
    }
	
    /// <summary>
    /// 点击关卡模块
    /// </summary>
    /// <param name="message">Message.</param>
    public void OnClickStage(object message)
    {
        HndleOnClickStage(message);
    }

    /// <summary>
    /// 点击领取奖励按钮
    /// </summary>
    /// <param name="message">Message.</param>
    public void OnClickGetRewards(object message)
    {
        // message carries the box index set in OnStart. It is stored in idx after the reward
        // window is requested, so HandleSpriteRws can match that box on the next redraw.
        int boxIdx = (int)message;
        HndleOnClickRewardsBox(boxIdx);
        this.idx = boxIdx;
    }

    /// <summary>
    /// 是否满足进入下一章节的条件
    /// </summary>
    /// <returns><c>true</c>, if open condition was ised, <c>false</c> otherwise.</returns>
    /// <param name="isShow">If set to <c>true</c> is show.</param>
    private bool IsOpenCondition(bool isShow)
    {
        // Checks run in order and stop at the first failure. The next chapter id must exist in the
        // table, the player level must meet LevelRequire, every stage of the current chapter needs
        // at least one star, and in elite mode the latest common chapter must have reached the
        // next chapter's parent. Prompts appear only when isShow is true.
        int nextChapterId = this.curChapterId + 1;
        QH_Data_PVEChapter tableData = TableManager.Instance.TablePVEChapter.GetElement(nextChapterId);

        if (tableData == null) { return false; }
        //判断玩家等级是否足够.
        if (DataManager.Instance.data_player.level < tableData.LevelRequire)
        {
            if (isShow)
            {
                UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Campaign.Chapter_Text_PlayerLevel"), tableData.LevelRequire));
            }
            return false;
        }
        //判断关卡的3个星评价是否都有,如果有没有拿到的则不允许进入下一章节
        QHDictionaryEx<int, SData_Pve_Stage> stageMap = DataManager.Instance.sData_Pve.ChapterMap[curChapterId].StageMap;
        QHList<int> stageIdList = stageMap.keyList;
        // A single stage with MaxStarLevel 0 blocks the next chapter. The loop runs backwards, but
        // the result does not depend on order.
        for (int i = stageIdList.Count - 1; i >= 0; i--)
        {
            int stageId = stageIdList[i];
            if (stageMap[stageId].MaxStarLevel == 0)
            {
                if (isShow)
                {
                    UIManager.Instance.PushPrompt(LanguageManager.GetValue("Campaign.Chapter_Notice_ChapterClose"));
                }
                return false;
            }
        }

        //这个判断很特殊,是因为比如关卡1-3的需求玩家等级比1-12的等级要小,1-12这个关卡就不能进去.
        if (QHUICtrl_Pve.Instance.paramData.hardType == HardType.EliteLevel)
        {
            int parentChapterId = tableData.ParentChapterID;
            int lastChapterId = QHUICtrl_Pve.Instance.LastChapterId(HardType.CommonLevel);
            QH_Data_PVEChapter ParentData = TableManager.Instance.TablePVEChapter.GetElement(tableData.ParentChapterID);
            // Example: if the next elite chapter's parent is common chapter 5 and the latest
            // common chapter is 4, the elite chapter stays closed and the prompt names chapter 5.
            if (lastChapterId < parentChapterId)
            {
                if (isShow)
                {
                    UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("PVE.ChapterElite_Prompt"), LanguageManager.GetValue(ParentData.Name)));
                }
                return false;
            }
        }
        return true;
    }


    public void GotoNexChapter()
    {
        // Passing true means a failed condition tells the player why before the method returns.
        if (!IsOpenCondition(true)) { return; }
        curChapterId = QHUICtrl_Pve.Instance.NextChapterId(curChapterId, QHUICtrl_Pve.Instance.paramData.hardType);
        initChapterData();
    }

    public void GotoPreChapter()
    {
        // Nothing is checked here. SetPreNextBtn hides the previous button on the first chapter of
        // the current difficulty.
        curChapterId = QHUICtrl_Pve.Instance.PreChapterId(curChapterId, QHUICtrl_Pve.Instance.paramData.hardType);
        initChapterData();
    }

    /// <summary>
    /// 初始化主界面关卡列表数据
    /// </summary>
    public void initChapterData()
    {
        // The arrows and the difficulty toggle update before the early returns below, so they
        // change even when the chapter or its stage list is missing.
        SetHardState(QHUICtrl_Pve.Instance.paramData.hardType);
        SetPreNextBtn();

		int chapterId = curChapterId;
   
        QH_Data_PVEChapter chapterData = TableManager.Instance.TablePVEChapter.GetElement(chapterId);
        if (chapterData == null)
        {
            return;
        }

        //获得所有符合条件的PVE关卡
        List<QH_Data_PVEStage> stageList = QHUICtrl_Pve.Instance.StageLisOfChapter(chapterId);
        if (stageList == null)
        {
            return;
        }
        // A chapter with no saved data shows no stage icons, and the loop at the end hides every
        // pooled icon.
        bool contans = DataManager.Instance.sData_Pve.ChapterMap.ContainsKey(chapterId);
        SData_Pve_Chapter chapterSData = null;
        if (contans)
        {
            chapterSData = DataManager.Instance.sData_Pve.ChapterMap[chapterId];
        }
        // Map switching runs as a coroutine because the first call may wait a frame after creating
        // the render texture.
        StartCoroutine(LoadMap(chapterData));
        GetSetUtils.LabelText(labelTitle, LanguageManager.GetValue(chapterData.Name));

        RefreshRwardBox();
        unAttackEffect.gameObject.SetActive(false);

		int count = 0;
	
		// Stages follow table order, and filling stops at the first stage absent from saved data,
		// so only an unbroken prefix of stages is shown. count is the number of icons filled.
		for (int i = 0; i < stageList.Count; i++)
        {
            QH_Data_PVEStage tableData = stageList[i];
            if (contans && chapterSData.StageMap != null && chapterSData.StageMap.Count > 0 )
            {
                if (!chapterSData.StageMap.ContainsKey(tableData.Id))
                {
                    break;
                }
                SData_Pve_Stage sdata = chapterSData.StageMap[tableData.Id];
                QHUI_StageIcon stageContent = getStageScript(count);
                stageContent.SetData(sdata, tableData);
                stageContent.SetEvent(this.gameObject, "OnClickStage");
                count++;

                // The unattacked marker is moved onto each unfought stage in turn, so it ends up
                // on the last unfought one shown.
                if (!sdata.IsFight)
                {
                    unAttackEffect.SetActive(true);
                    unAttackEffect.transform.parent.localPosition = stageContent.transform.localPosition;
                }
			}
        }
		
		// Pooled icons beyond this chapter's stage count are hidden rather than destroyed, so a
		// later chapter can reuse them.
		for (int i = count; i < this.stageList.Count; i++)
        {
            this.stageList[i].gameObject.SetActive(false);
        }
    }

    private void RefreshRwardBox()
    {
        int chapterId = curChapterId;
        QH_Data_PVEChapter chapterData = TableManager.Instance.TablePVEChapter.GetElement(chapterId);
        bool contans = DataManager.Instance.sData_Pve.ChapterMap.ContainsKey(chapterId);
        SData_Pve_Chapter chapterSData = null;
        if (contans)
        {
            chapterSData = DataManager.Instance.sData_Pve.ChapterMap[chapterId];
        }

        // StarLevel holds one star threshold per box, and its last entry is used as the chapter
        // total. Assumes it has at least as many entries as labelStarList.
        List<int> starLevel = chapterData.StarLevel;
        for (int i = 0; i < labelStarList.Length; i++)
        {
            labelStarList[i].text = starLevel[i].ToString();
        }

        int totalStar = starLevel[starLevel.Count - 1];
        // Example: thresholds 10, 20, 30 with 15 stars gives slider 0.5, value "15" and max "/30".
        // A chapter without saved data counts as 0 stars.
        int curStarLevel = contans ? chapterSData.SumStarLevl : 0;
        sliderPross.value = ((float)curStarLevel) / totalStar;
        labelProssValue.text = curStarLevel.ToString();
        labelProcessMax.text = "/" + totalStar.ToString();

        // Only the number of configured box names matters here. Indices past 2 have no sprites and
        // are skipped.
        List<string> rewardsBoxList = ConfigLoaderUtils.Parse<List<string>, string>(TableManager.Instance.TablePVEConfig, PveConfigConstants.REWARDS_BOX_NAME);
        int rewardsBoxCount = rewardsBoxList.Count;

        List<int> rewardsList = null;
        // StarLevelGetRewards lists thresholds already claimed. HandleSpriteRws compares it
        // against threshold values, not box indices.
        if (contans)
        {
            rewardsList = chapterSData.StarLevelGetRewards;
        }
        for (int i = 0; i < rewardsBoxCount; i++)
        {
            if (i == 0)
            {
                HandleSpriteRws(spriteRwsOpen1, spriteRwsClose1, chapterData.StarLevel[i], rewardsList, canGetEffect1, curStarLevel, i);
            }
            else if (i == 1)
            {
                HandleSpriteRws(spriteRwsOpen2, spriteRwsClose2, chapterData.StarLevel[i], rewardsList, canGetEffect2, curStarLevel, i);
            }
            else if (i == 2)
            {
                HandleSpriteRws(spriteRwsOpen3, spriteRwsClose3, chapterData.StarLevel[i], rewardsList, canGetEffect3, curStarLevel, i);
            }
        }

        idx = -1;
    }

    /// <summary>
    ///  从列表中得到容器(如果对象池中有则重用,如果没有则 new)
    /// </summary>
    /// <returns>The stage script.</returns>
    /// <param name="index">Index.</param>
    private QHUI_StageIcon getStageScript(int index)
    {
        QHUI_StageIcon tempScript = null;
        // Reuses and reactivates a pooled icon when one exists at this index. Otherwise it
        // instantiates a new one under stageContainer and appends it, so indices stay contiguous.
        if (stageList.Count > index)
        {
            tempScript = stageList[index];
            tempScript.gameObject.SetActive(true);
        }
        else
        {
            GameObject temp = Instantiate(stageGObj) as GameObject;
            tempScript = temp.GetComponent<QHUI_StageIcon>();
            Common.AddChildToGameObject(stageContainer, temp);
            stageList.Add(tempScript);
        }
        return tempScript;
    }

    IEnumerator LoadMap(QH_Data_PVEChapter data)
    {
        // The render texture is created on first use, and switching waits until the end of that
        // frame.
        if (mapRender == null)
        {
            InitializeMap();     
            yield return new WaitForEndOfFrame();
        }
        // The previous map is deactivated before the new one is activated, so only one map stays
        // active. data.StoryMap indexes mapList directly.
        if (currentMap != -1)
        {
            mapList[currentMap].SetActive(false);
        }

        currentMap = data.StoryMap;
        mapList[data.StoryMap].SetActive(true);
        yield break;
    }

    protected void RefreshRenderTex(QH_Data_PVEChapter data)
    {
        int renderTexWidth = mapRender.width;
        int renderTexHeight = mapRender.height;

        // Computes a 16:9 band centred vertically in the texture. For example, 960x600 gives
        // realHeight 540 and curY 30, and 960x540 gives curY 0.
        int realHeight = (renderTexWidth * 720) / 1280;

		int curX = 0;
        int curY = (renderTexHeight - realHeight) / 2;
        int curWidth = renderTexWidth;
        int curHeight = realHeight;
        Rect curRect = new Rect(curX, curY, curWidth, curHeight);

        if (!RefreshRenderTextureColor(curRect, ref mapRender))
        {
            LogManager.Instance.LogError("MapRender is null");
        }

        mapTexture.gameObject.SetActive(true);
    }

    protected bool RefreshRenderTextureColor(Rect rect, ref RenderTexture texture)
    {
        // Reads the given rect of the active texture into a fully transparent Texture2D at the
        // same position, then blits that back, so pixels outside rect become transparent.
        // RenderTexture.active is restored and the temporary texture destroyed before returning
        // true.
        if (texture == null || !mapRender.IsCreated())
        {
            return false;
        }
        RenderTexture old = RenderTexture.active;
        RenderTexture.active = texture;
        Texture2D t = new Texture2D(texture.width, texture.height, TextureFormat.ARGB32, false);

        Color[] curColors = new Color[t.width * t.height];
        for (int i = 0; i < curColors.Length; i++)
        {
            curColors[i] = new Color(0, 0, 0, 0);
        }
        //设置当前区域,默认是全屏
        t.SetPixels(curColors);
        t.ReadPixels(rect, (int)rect.x, (int)rect.y);
        t.Apply();

        Graphics.Blit(t, texture);
        RenderTexture.active = old;

        Destroy(t);
        return true;
    }

    private void HandleSpriteRws(UISprite open, UISprite close, int indx, List<int> list, GameObject effect, int curStarLevel, int index)
    {
        // A box has three states. When its threshold is in the claimed list, it shows the open
        // sprite with no glow. When the star count reaches the threshold, it shows the closed
        // sprite with the glow. Otherwise it shows the closed sprite without the glow.
        if (list != null && list.Contains(indx))
        {
            open.gameObject.SetActive(true);
            close.gameObject.SetActive(false);
            effect.SetActive(false);
        }
        else if (curStarLevel >= indx)
        {
            // When this box is the one last clicked, idx is cleared; the sprites set are the same
            // in both branches.
            if (idx == index)
            {
                open.gameObject.SetActive(false);
                close.gameObject.SetActive(true);
                effect.SetActive(true);
                idx = -1;
            }
            else
            {              
                open.gameObject.SetActive(false);
                close.gameObject.SetActive(true);
                effect.SetActive(true);
            }
        }
        else
        {
            open.gameObject.SetActive(false);
            close.gameObject.SetActive(true);
            effect.SetActive(false);
        }
    }
    #region 点击关卡响应
    /// <summary>
    /// 点击关卡
    /// </summary>
    /// <param name="message">Message.</param>
    private void HndleOnClickStage(object message)
    {
        // message is the clicked QHUI_StageIcon, sent through the event set in initChapterData.
        // Its data is passed on only if the stage window actually opened.
        QHUI_StageIcon tempScript = (QHUI_StageIcon)message;
        if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_STAGE, SHOW_EFFECT.NONE))
        {
            QHUI_StageContent stageContent = UIManager.Instance.GetWindowScript<QHUI_StageContent>(UITYPE.PVE_STAGE);
            stageContent.SetData(tempScript.sdata, tempScript.tableData);
        }
    }

    /// <summary>
    /// 刷新当前对应关卡的铜雀星
    /// </summary>
    private void UpdateStageSData()
    {
        // Covers every pooled icon, including ones hidden for the current chapter.
        for (int i = 0; i < stageList.Count; i++)
        {
            stageList[i].UpdateSData();
        }
    }
    #endregion

    #region 得到下个章节,按PVE标配
    /// <summary>
    /// 得到下一个PVE关卡表数据
    /// </summary>
    /// <returns>The PVE chapter.</returns>
    /// <param name="curChapterId">Current chapter identifier.</param>
    private QH_Data_PVEChapter NextPVEChapter(int curChapterId)
    {
        // Returns the chapter after curChapterId in the table's key order. Returns null when
        // curChapterId is last or absent.
        QHDictionary<int, QH_Data_PVEChapter> allChapterMap = TableManager.Instance.TablePVEChapter.Datas();
        bool bNext = false;
        for (int i = 0; i < allChapterMap.keyList.Count; i++)
        {
            int id = allChapterMap.keyList[i];
            if (bNext)
            {
                return allChapterMap[id];
            }
            if (id == curChapterId)
            {
                bNext = true;
            }
        }
        return null;
    }
    #endregion

    /// <summary>
    /// 修改按钮背景颜色
    /// </summary>
    /// <param name="sprite">Sprite.</param>
    /// <param name="isGray">If set to <c>true</c> is gray.</param>
    private void changeSpriteBackClor(UISprite sprite, bool isGray)
    {
        // Gray multiplies the sprite colour down to 30 percent; otherwise the colour is white,
        // which leaves the sprite unchanged.
        if (isGray)
        {
            sprite.color = new Color(0.3f, 0.3f, 0.3f);
        }
        else
        {
            sprite.color = new Color(1.0f, 1.0f, 1.0f);
        }
    }

    private void SetPreNextBtn()
    {
        // Both buttons are shown first. The previous button is then hidden on the first chapter
        // and the next button on the table's last chapter for this difficulty; a single-chapter
        // table hides both.
        gotoPre.SetActive(true);
        gotoNext.SetActive(true);

        PlayArrowAnim();

        if (curChapterId == QHUICtrl_Pve.Instance.FirstChapterId(QHUICtrl_Pve.Instance.paramData.hardType))
        {
            gotoPre.SetActive(false);
        }
        if (curChapterId == QHUICtrl_Pve.Instance.TableLastChapterId(QHUICtrl_Pve.Instance.paramData.hardType))
        {
            gotoNext.SetActive(false);
        }
    }
    
    private void PlayArrowAnim()
    {
        // The guide arrow appears only when the next chapter is open and the CanGuide condition
        // also holds.
        if (IsOpenCondition(false) && CanGuide())
        {
            guide.SetActive(true);
        }
        else
        {
            guide.SetActive(false);
        }

        if (HasPreChapter())
        {
        }
    }

    private bool CanGuide()
    {
        // Returns true only while viewing chapter 100, when the stage the controller reports as
        // about to open is in chapter 101 and no stage of chapter 101 has been fought yet.
        int finalWinStageId = QHUICtrl_Pve.Instance.WillOpenStageId(QHUICtrl_Pve.Instance.paramData.hardType);
        int finalWinChapterId = QHUICtrl_Pve.ConvertToChapterID(finalWinStageId);
        if (curChapterId == 100 &&
            finalWinChapterId == (100 + 1))
        {
            // Assumes chapter 101 has an entry in ChapterMap at this point.
            QHDictionaryEx<int, SData_Pve_Stage> stageMap = DataManager.Instance.sData_Pve.ChapterMap[finalWinChapterId].StageMap;
            for (int i = 0; i < stageMap.keyList.Count; i++)
            {
                int stageId = stageMap.keyList[i];
                SData_Pve_Stage sdata_Pve_Stage = stageMap[stageId];
                if (sdata_Pve_Stage.IsFight)
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    //判断是否有前一个章节
    private bool HasPreChapter()
    {
        // Example: if the first chapter is 100 and the current chapter is 101, then 100 >= 100, so
        // it returns true.
        if (curChapterId - 1 >= QHUICtrl_Pve.Instance.FirstChapterId(QHUICtrl_Pve.Instance.paramData.hardType))
        {
            return true;
        }
        return false;
    }

    #region 点击宝箱
    private void HndleOnClickRewardsBox(int boxIdx)
    {
        // The reward window receives both the box index and the chapter, so it can work out which
        // reward to show.
        if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_CHAPTER_REWARDS, SHOW_EFFECT.NONE))
        {
            QHUI_RewardsBox tempScript = UIManager.Instance.GetWindowScript<QHUI_RewardsBox>(UITYPE.PVE_CHAPTER_REWARDS);
            tempScript.SetData(boxIdx, this.curChapterId);
        }
    }
    #endregion

    private bool IsItemBagCellEnough()
    {
        // When the item bag is full, it opens the bag-full window and returns false.
        if (DataManager.Instance.data_itemBag.IsFull())
        {
            UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
            return false;
        }
        return true;
    }

    public void ShowToaster()
    {
        // Shows a single green success toaster through the component on mToaster.
        QHUI_ToasterManager uIToasterManager = mToaster.GetComponent<QHUI_ToasterManager>();
        uIToasterManager.SetLabelColor(Color.green);
        QHList<string> toasterList = new QHList<string>();
        toasterList.Add(LanguageManager.GetValue("Common_GetAwardSuccess_Toaster"));
        uIToasterManager.AddStringToaster(toasterList);
    }

    public void OnReceivePve(GTCPMessage message)
    {
        // Handlers are registered for SM_PVE only, so the message is cast to NSMPve without a
        // check.
        NSMPve msg = message as NSMPve;
        // A claim response redraws only the reward boxes and confirms with a toaster. A sync
        // reruns Refresh, which keeps the current chapter once paramType is None. A pass or sweep
        // only updates the data of existing icons.
        if (msg.msg.action == Sm_Pve.Action.RSEP_GET_REWARDS)
        {
            RefreshRwardBox();
            ShowToaster();
        }
        else if (msg.msg.action == Sm_Pve.Action.RSEP_SYNC)
        {
            Refresh();
        }
        else if (msg.msg.action == Sm_Pve.Action.NOTIFY_PASS_STAGE || msg.msg.action == Sm_Pve.Action.SWEEP_STAGE)
        {
            UpdateStageSData();
        }
    }
}
