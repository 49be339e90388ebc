/*
 * Shows the detail panel for one PVE stage and drives its actions: challenging, single and ten-run
 * mop-ups, and buying attack-count resets. SetData binds the server stage and table stage, then
 * Init and RefreshLastTime build labels, drop icons, stars and button visibility from them. Each
 * action handler runs a chain of checks (bag space, VIP level, energy, remaining attacks) before
 * forwarding to QHUICtrl_Pve. While enabled it listens for message 281; mop-up and sync replies
 * re-read the stage from DataManager and refresh the counts, and mop-up replies also open the
 * result window.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using System.Collections.Generic;
using AlleFen;
using System;

public class QHUI_StageContent : UIBase
{

    public UILabel labelTitle;
    public UILabel labelStory;
    public UILabel buttonBuyLabelValue;
    public UILabel buttonMopUpTenLabelValue;
    public UILabel buttonMopUpOneLabelValue;
    SData_Pve_Stage sDataPveStage;
    QH_Data_PVEStage trDataPVEStage;
    /// <summary>
    /// -1 means no stage is bound; SetData accepts a different stage only while this holds, and
    /// OnDisable restores it.
    /// </summary>
    int curStageId = -1;
    QH_Data_PVEChapter trDataPveChapter;
    int chapterId = -1;
    public UILabel labelEnemyHero;
    public UILabel labelGetItem;
    public UILabel labelStaminaCost;
    public GameObject itemDropArray;
    public GameObject ui_HeroHead;
    public GameObject ui_Item;
    public UILabel energyLabelValue;
    /// <summary>
    /// Drop icons are laid out in a row starting at this x, one itemPosIncr step per item; see
    /// Init.
    /// </summary>
    float itemFirstPos = -21;
    float itemPosIncr = 88;
    /// <summary>
    /// Pool of drop-item icons reused across refreshes; GetItemScript creates entries on demand and
    /// none are removed.
    /// </summary>
    QHList<QHUI_Item> itemList = new QHList<QHUI_Item>();

    public override void OnStart()
    {
        // Static texts are set only once per window instance.
        if (!isUIInitialized)
        {
            this.labelEnemyHero.text = LanguageManager.GetValue("Campaign.GameLevel_Text_EnemySquad");
            this.labelGetItem.text = LanguageManager.GetValue("Campaign.GameLevel_Text_DropItem");
            this.labelStaminaCost.text = LanguageManager.GetValue("Common.Text_EnergyCost");
            this.labelChallenge.text = LanguageManager.GetValue("PVE.Button_Attack");
        }
        base.OnStart();
    }

    public override void OnEnable()
    {

        // Both handlers are registered here and removed in OnDisable, so replies are handled only
        // while the panel is active; left registered, they would keep refreshing a hidden panel.
        GGameMsgProcess.Instance.AddMsgNotify(281, OnReceivePve);
        NotifyManager.instance.AddNotify(NOTIYFY_TYPE.ON_MESSAGE_PROCESS, MopUpOneServerRe);

        base.OnEnable();
    }

    public override void OnDisable()
    {
        NotifyManager.instance.DeleteNotify(NOTIYFY_TYPE.ON_MESSAGE_PROCESS, MopUpOneServerRe);

        GGameMsgProcess.Instance.DeleteMsgNotify(281, OnReceivePve);
        // Unbinding here lets the next SetData load any stage.
        this.curStageId = -1;
        base.OnDisable();
    }

    public void SetData(SData_Pve_Stage sDataPveStage, QH_Data_PVEStage trDataPVEStage)
    {
        // A panel already bound to a stage ignores data for other stages; new data for the same
        // stage refreshes it.
        if (curStageId == -1 || curStageId == trDataPVEStage.Id)
        {
            this.sDataPveStage = sDataPveStage;
            this.trDataPVEStage = trDataPVEStage;
            this.curStageId = trDataPVEStage.Id;
            this.Init();
        }
    }
    public void SetData(int stageId,InstanceType instanceType)
    {
        // The chapter id is the first three decimal digits of the stage id, so stage 101005
        // belongs to chapter 101.
        chapterId =  Convert.ToInt32(stageId.ToString().Substring(0, 3));
        // Returns silently when the player has no server data for the chapter or the stage, or the
        // table has no row, and the panel stays unchanged.
        if (!DataManager.Instance.sData_Pve.ChapterMap.ContainsKey(chapterId))
        {
            return;
        }
        SData_Pve_Chapter chapter = DataManager.Instance.sData_Pve.ChapterMap[chapterId];
        if (!chapter.StageMap.Contains(stageId))
        {
            return;
        }
        SData_Pve_Stage sDataPveStage = chapter.StageMap[stageId];
        QH_Data_PVEStage trDataPveStage = TableManager.Instance.TablePVEStage.GetElement(sDataPveStage.Id);
        if (trDataPveStage == null)
        {
            return;
        }
        // Stores the instance type, the hard type derived from the stage id, and the stage id as
        // SkipStageId on the shared controller before binding the panel.
        QHUICtrl_Pve.Instance.paramData.SetParamData(instanceType,QHUICtrl_Pve.GetHardTypeByStageId(stageId));
        QHUICtrl_Pve.Instance.SkipStageId = stageId;
        this.SetData(sDataPveStage, trDataPveStage);
    }
    /// <summary>
    /// 根据ID获取PveStageData数据
    /// </summary>
    /// <param name="stageId"></param>
    /// <param name="dataList"></param>
    /// <returns></returns>
    QH_Data_PVEStage GetStageById(int stageId, List<QH_Data_PVEStage> dataList)
    {
        // Linear search that returns the first entry with a matching Id, or null if none matches.
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].Id == stageId)
            {
                return dataList[i];
            }
        }
        return null;
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.PVE_STAGE);
    }

    public void OnClickBuyRestTimes()
    {
        // Both lists come from the PVE config: reset prices indexed by resets already bought, and
        // maximum resets indexed by VIP level.
        List<int> config_All_resetPrice = ConfigLoaderUtils.Parse<List<int>, int>(TableManager.Instance.TablePVEConfig, PveConfigConstants.RESETCONSUME);
        List<int> vipMaxResetTimesList = ConfigLoaderUtils.Parse<List<int>, int>(TableManager.Instance.TablePVEConfig, PveConfigConstants.MAX_RESET_ATTACK_TIMES);
        int maxBuyTimes = 0;
        // VIP levels beyond the table use its last entry; for example, with 5 entries, VIP level 7
        // reads index 4.
        if (DataManager.Instance.data_player.vipLevel >= vipMaxResetTimesList.Count)
        {
            maxBuyTimes = vipMaxResetTimesList[vipMaxResetTimesList.Count - 1];
        }
        else
        {
            maxBuyTimes = vipMaxResetTimesList[DataManager.Instance.data_player.vipLevel];
        }
        
        int nowBuyTimes = 0;
        if (sDataPveStage != null)
        {
            nowBuyTimes = sDataPveStage.ResetTimes;
        }
        // Price of the next reset: with 1 reset already bought, the second price entry is charged.
        int needVipMoney = config_All_resetPrice[nowBuyTimes];
        // The prompt shows that price and the resets still available, the maximum minus those
        // bought.
        string str = string.Format(LanguageManager.GetValue("Campaign.BuyLevelTimes.Text_Buy"), needVipMoney, (maxBuyTimes - nowBuyTimes));
        // needVipMoney is also given as the trailing argument; OnClickBuyRestTimesRe checks
        // objs[0] as the cost.
        SecondConfirmData.ButtonData button1 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.VIPMONEY, string.Empty, needVipMoney, OnClickBuyRestTimesRe, needVipMoney);
        SecondConfirmData sData = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), str, button1);
        UIManager.Instance.OpenSecondConfirmWindow(sData, SHOW_EFFECT.NONE);
    }

    /// <summary>
    /// Confirm callback: rechecks the reset limit, then the cost in objs[0] when supplied, before
    /// asking the controller to buy a reset for the bound stage.
    /// </summary>
    public void OnClickBuyRestTimesRe(params object[] objs)
    {
        List<int> vipMaxResetTimesList = ConfigLoaderUtils.Parse<List<int>, int>(TableManager.Instance.TablePVEConfig, PveConfigConstants.MAX_RESET_ATTACK_TIMES);
        int nowBuyTimes = 0;
        if (sDataPveStage != null)
        {
            nowBuyTimes = sDataPveStage.ResetTimes;
        }
        int vipIndex = DataManager.Instance.data_player.vipLevel;
        if (vipIndex >= vipMaxResetTimesList.Count)
        {
            vipIndex = vipMaxResetTimesList.Count - 1;
        }
        // At or past the VIP cap, the player is pointed at VIP recharge instead of buying.
        if (nowBuyTimes >= vipMaxResetTimesList[vipIndex])
        {
            GameCommon.PushPromptRechargeVip(nowBuyTimes);
            return;
        }
        if (objs.Length > 0 && !_IsHaveEnoughVipMoney((int)objs[0]))
        {
            return;
        }
        QHUICtrl_Pve.Instance.BuyRestTimes(trDataPVEStage.Id);
    }

    public void OnClickMopUpOne()
    {
        // Checks run in order: bag space, energy for one run, at least one attack left; the first
        // failure shows its own prompt and stops.
        if (!IsItemBagCellEnough())
        {
            return;
        }

        if (!IsEnergyEnough(1))
        {
            return;
        }

        if (!IsAttackTimesEnough(0))
        {
            return;
        }

        QHUICtrl_Pve.Instance.MopUpOne(trDataPVEStage.Id);
    }

    //扫荡结果处理
    public Coroutine MopUpOneServerRe(params object[] objs)
    {
        // Runs for every processed message; only id 281 with a mop-up action opens the result
        // window, with a count of 1 for a single run and 10 for the ten-run request. It returns
        // null in every case.
        GTCPMessage message = objs[0] as GTCPMessage;
        if (message.msgId == 281)
        {
            Sm_Pve mm = (message as NSMPve).msg;

            if (mm == null)
            {
                return null;
            }


            if (mm.action == Sm_Pve.Action.RSEP_MOPUP_ONETIME_PVE)
            {
                HndleOpenMopUpInf(1);
            }
            else if (mm.action == Sm_Pve.Action.RSEP_MOPUP_TENTIMES_PVE)
            {
                HndleOpenMopUpInf(10);
            }

        }

        return null;
    }

    private bool IsEnoughVipLv()
    {
        // Compares the player's VIP level with the config minimum for the ten-run mop-up and
        // prompts with that level when it is too low.
        int nowLv = DataManager.Instance.data_player.vipLevel;
        int needLv = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TablePVEConfig, PveConfigConstants.MOP_UP_NEED_VIP_LEVEL);
        if (nowLv < needLv)
        {
            string str = string.Format(LanguageManager.GetValue("Campaign.GameLevel_Notice_VIPOpenFunction"), needLv);
            UIManager.Instance.PushPrompt(str);
            return false;
        }
        return true;
    }

    public void OnClickMopUpTen()
    {
        if (!IsEnoughVipLv())
        {
            return;
        }
        if (!IsItemBagCellEnough())
        {
            return;
        }
        // The energy check covers only the runs actually left, capped at 10: with 15 allowed and 8
        // used, energy for 7 runs is required.
        int nowAttackTimes = 0;
        if (sDataPveStage != null)
        {
            nowAttackTimes = sDataPveStage.AttackTimes;
        }
        int num = trDataPVEStage.DBattleTimes - nowAttackTimes;
        if (num > 10)
        {
            num = 10;
        }
        if (!IsEnergyEnough(num))
        {
            return;
        }

        // targetTimes 1 requires at least two attacks left, matching RefreshLastTime, which hides
        // the ten-run button at one or fewer.
        if (!IsAttackTimesEnough(1))
        {
            return;
        }

        QHUICtrl_Pve.Instance.MopUpTen(trDataPVEStage.Id);
    }

    public void OnClickMask()
    {
        // The background mask closes the panel only when the guide manager reports free time.
        if (!NewPlayerGuideManager.Instance.isFreeTime)
        {
            return;
        }
        this.OnClickClose();
    }

    public void OnClickGotoBattle()
    {
        if (!IsItemBagCellEnough())
        {
            return;
        }

        if (!IsEnergyEnough(1))
        {
            return;
        }

        if (!IsAttackTimesEnough(0))
        {
            return;
        }
        // A stage with fixed story heroes that has never earned a star skips hero selection: the
        // battle lineup is replaced by those heroes, keyed by field1 and built from field2, and
        // the battle starts with an empty dictionary.
        if (trDataPVEStage.StoryHero.Count > 0)
        {
            if (sDataPveStage == null || sDataPveStage.MaxStarLevel == 0)
            {
                DataManager.Instance.onBattleHeroList.Clear();
                DataManager.Instance.onBattleHeroOldList.Clear();
                for (int i = 0; i < trDataPVEStage.StoryHero.Count; i++)
                {
                    SData_Hero heroData = new SData_Hero(trDataPVEStage.StoryHero[i].field2);
                    DataManager.Instance.onBattleHeroList.Add(trDataPVEStage.StoryHero[i].field1, heroData);
                }
                QHUICtrl_Pve.Instance.GotoBattle(trDataPVEStage.Id, new QHDictionary<int, int>());
                return;
            }
        }

        // Every other case goes through the hero selection window.
        HndleGotoBattle();
    }

    public GameObject[] starList;

    private void Init()
    {
        // Labels are rebuilt from the bound table row; the energy label shows the full cost,
        // EnterEnergy plus WinEnergy.
        GetSetUtils.LabelText(labelTitle, LanguageManager.GetValue(trDataPVEStage.Name));
        GetSetUtils.LabelText(labelStory, LanguageManager.GetValue(trDataPVEStage.StoryDesc));
        GetSetUtils.LabelText(buttonBuyLabelValue, LanguageManager.GetValue("Common.Button_Buy"));
        GetSetUtils.LabelText(buttonMopUpOneLabelValue, LanguageManager.GetValue("Campaign.GameLevel_Button_MopUp"));
        GetSetUtils.LabelText(energyLabelValue, (trDataPVEStage.EnterEnergy + trDataPVEStage.WinEnergy).ToString());

        RefreshLastTime();

        //道具
        int index = 0;

        if (trDataPVEStage.DropItem != null)
        {
            List<Int4> itemIdList = trDataPVEStage.DropItem;
            int itemListNum = itemIdList.Count;
            for (int i = 0; i < itemListNum; i++)
            {

                GameObject obj = GetItemScript(index).gameObject;
                index++;
                Int4 param = itemIdList[i];
                Transform trans = obj.transform;
                QHUI_Item script = obj.GetComponent<QHUI_Item>();
                if (script != null)
                {
                    ItemBase itemdata = new ItemBase();
                    itemdata.SetData(param.field1);
                    itemdata.size = param.field2;
                    script.SetData(itemdata, ItemUI_Type.Type_OnlyNum);
                    // Clicking an icon calls OpenItemTips by name on this object, passing the
                    // icon.
                    script.SetEvent(this.gameObject, "OpenItemTips", obj);
                }

                // Items sit at y 79 with x = -21 + i * 88, so the third item (i = 2) lands at x
                // 155.
                trans.localPosition = new Vector3(itemFirstPos + i * itemPosIncr, 79, 0);
                obj.SetActive(true);
            }
        }
        for (int i = index; i < itemList.Count; i++)
        {
            itemList[i].gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Returns the pooled icon at index, or instantiates one from ui_Item under itemDropArray and
    /// appends it; Init asks for indices in order, so the pool grows one entry at a time.
    /// </summary>
    QHUI_Item GetItemScript(int index)
    {
        QHUI_Item item = null;
        if (index < itemList.Count)
        {
            item = itemList[index];
        }
        else
        {
            GameObject obj = UnityEngine.Object.Instantiate(ui_Item) as GameObject;
            item = obj.GetComponent<QHUI_Item>();
            itemList.Add(item);
            Common.AddChildToGameObject(itemDropArray, obj);
        }
        return item;
    }

    public UILabel labelRemainTimes;
    public UILabel labelChallenge;

    /// <summary>
    /// 更新剩余挑战次数
    /// </summary>
    private void RefreshLastTime()
    {
        // The label shows remaining over total attacks; for example, 2 used of 5 gives 3/5.
        int nowAttackTimes = 0;
        if (sDataPveStage != null)
        {
            nowAttackTimes = sDataPveStage.AttackTimes;
        }
        labelRemainTimes.text = LanguageManager.GetValue("Campaign.GameLevel_Text_ResidueLevelTimes") + (trDataPVEStage.DBattleTimes - nowAttackTimes).ToString() + "/" + (trDataPVEStage.DBattleTimes).ToString();

        int needMopLv = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TablePVEConfig, PveConfigConstants.MOP_UP_NEED_LEVEL);
        int nowLevel = DataManager.Instance.data_player.level;
        int remainTimes = trDataPVEStage.DBattleTimes - nowAttackTimes;
        // The buy-reset button, the parent of its label, appears only when no attacks remain.
        if (remainTimes <= 0)
        {
            this.buttonBuyLabelValue.gameObject.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            this.buttonBuyLabelValue.gameObject.transform.parent.gameObject.SetActive(false);
        }
        // The ten-run label shows the smaller of the remaining attacks and 10.
        if (remainTimes >= 10)
        {
            this.buttonMopUpTenLabelValue.text = string.Format(LanguageManager.GetValue("Campaign.GameLevel_Button_MopUpTenTimes"), 10);
        }
        else
        {
            this.buttonMopUpTenLabelValue.text = string.Format(LanguageManager.GetValue("Campaign.GameLevel_Button_MopUpTenTimes"), remainTimes);
        }
        // Both mop-up buttons start hidden and are shown only when the player level reaches the
        // config minimum and the stage has at least three stars.
        this.buttonMopUpTenLabelValue.gameObject.transform.parent.gameObject.SetActive(false);
        this.buttonMopUpOneLabelValue.gameObject.transform.parent.gameObject.SetActive(false);
        // Stars with an index below MaxStarLevel are lit; with no server data, none are.
        for (int i = 0; i < this.starList.Length; i++)
        {
            if (this.sDataPveStage == null || i >= this.sDataPveStage.MaxStarLevel)
            {
                this.starList[i].SetActive(false);
            }
            else
            {
                this.starList[i].SetActive(true);
            }
        }

        if (nowLevel >= needMopLv)
        {
            if (sDataPveStage == null || sDataPveStage.MaxStarLevel < 3)
            {
                this.buttonMopUpTenLabelValue.gameObject.transform.parent.gameObject.SetActive(false);
                this.buttonMopUpOneLabelValue.gameObject.transform.parent.gameObject.SetActive(false);

            }
            else
            {
                this.buttonMopUpTenLabelValue.gameObject.transform.parent.gameObject.SetActive(true);
                this.buttonMopUpOneLabelValue.gameObject.transform.parent.gameObject.SetActive(true);
            }

            // With one or fewer attacks left, only the single mop-up button stays visible.
            if (trDataPVEStage.DBattleTimes - nowAttackTimes <= 1)
            {
                this.buttonMopUpTenLabelValue.gameObject.transform.parent.gameObject.SetActive(false);
            }


        }

    }

    private void OpenItemTips(GameObject obj)
    {
        // Reads the item from the clicked icon and starts the tips coroutine at the icon's world
        // position and widget size.
        ItemBase itemBase = obj.GetComponent<QHUI_Item>().mItem;
        Common.StartCoroutine(GameCommon.PushTips(itemBase,
                                    obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }

    private void OpenHeroTips(GameObject obj)
    {

        // Same as OpenItemTips, but shows the table data of a hero head.
        QH_Data_HeroBase heroData = (obj.GetComponent<QHUI_HeroHead>()).tableData;
        Common.StartCoroutine(GameCommon.PushTips(heroData,
                                    obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }

    public void OnClickEndBattle()
    {
        // Passes the bound stage id with the fixed arguments 2 and true to the controller.
        QHUICtrl_Pve.Instance.EndBattle(trDataPVEStage.Id, 2, true);
    }

    private void HndleGotoBattle()
    {
        // The stage panel closes only after the selection window opens; bFirst is true while the
        // stage has no stars.
        if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_SELECTHERO, SHOW_EFFECT.NONE))
        {
            QHUI_Pve_SelectHero pveHero = UIManager.Instance.GetWindowScript<QHUI_Pve_SelectHero>(UITYPE.PVE_SELECTHERO);

            bool bFirst = false;
            if (sDataPveStage == null || sDataPveStage.MaxStarLevel == 0)
            {
                bFirst = true;
            }
            pveHero.SetData(trDataPVEStage.Id, bFirst);
            this.OnClickClose();
        }
    }

    private void HndleOpenMopUpInf(int times)
    {
        // If the result window opens, it receives the latest rewards, the current stage id from
        // DataManager and the run count.
        if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_MOPUPREWARDS, SHOW_EFFECT.NONE))
        {
            QHUI_MopUpRewards mopWindow = UIManager.Instance.GetWindowScript<QHUI_MopUpRewards>(UITYPE.PVE_MOPUPREWARDS);
            if (mopWindow != null)
            {
                mopWindow.SetData(DataManager.Instance.sData_Pve.PveRewards, DataManager.Instance.sData_Pve.CurrentStageId, times);
            }
        }
    }

    /// <summary>
    /// 检查次数
    /// </summary>
    /// <param name="targetTimes">检查次数，0 表示最低次数，1 表示当前尝试达到十次</param>
    /// <returns></returns>
    private bool IsAttackTimesEnough(int targetTimes)
    {
        int nowAttackTimes = 0;
        if (sDataPveStage != null)
        {
            nowAttackTimes = sDataPveStage.AttackTimes;
        }
        // 0 requires one attack left and 1 requires two. For example, with 5 allowed and 4 used, 1
        // remains: that passes for 0 and fails for 1 with a prompt.
        int remainTimes = trDataPVEStage.DBattleTimes - nowAttackTimes;
        // No attacks left opens the buy-reset dialog instead of a plain prompt.
        if (remainTimes <= 0)
        {
            this.OnClickBuyRestTimes();
            return false;
        }
        else if (remainTimes <= targetTimes)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Campaign.GameLevel_Notice_ChallengeTimesNotEnough"));
            return false;
        }
        return true;
    }

    /// <summary>
    /// 检查体力
    /// </summary>
    /// <param name="targetEnergyMul"></param>
    /// <returns></returns>
    private bool IsEnergyEnough(int targetEnergyMul)
    {
        // The cost per run times the run count is compared with resource 3; for example, 6 per run
        // over 7 runs needs 42.
        int nowEnergyMul = trDataPVEStage.EnterEnergy + trDataPVEStage.WinEnergy;
        if (nowEnergyMul * targetEnergyMul > DataManager.Instance.data_playerResource.GetResourceNum(3))
        {

            GameCommon.PushPromptEnergyBuy();
            return false;
        }
        return true;
    }
    private bool IsItemBagCellEnough()
    {
        if (DataManager.Instance.data_itemBag.IsFull())
        {
            UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
            return false;
        }
        return true;
    }
    private bool _IsHaveEnoughVipMoney(int needVipMoney)
    {
        // Resource 2 must cover the cost; otherwise a shortage prompt for that resource is shown.
        if (DataManager.Instance.data_playerResource.GetResourceNum(2) < needVipMoney)
        {
            GameCommon.PushPromptResourceNotEnough(2);
            return false;
        }
        return true;
    }

    /// <summary>
    /// 接收pve消息
    /// </summary>
    /// <param name="message"></param>
    public void OnReceivePve(GTCPMessage message)
    {
        soldaNia.mProject.gameServer.protos.NSMPve msg = message as soldaNia.mProject.gameServer.protos.NSMPve;
        Sm_Pve m = msg.msg;
        // After a mop-up or sync reply, the bound stage is re-read from DataManager, with the
        // chapter taken from the first three digits of curStageId. Counts, buttons and stars are
        // refreshed, but drop icons are not rebuilt.
        if (m.action == Sm_Pve.Action.RSEP_MOPUP_ONETIME_PVE || m.action == Sm_Pve.Action.RSEP_MOPUP_TENTIMES_PVE)
        {
           
            int chapterid = Convert.ToInt32(curStageId.ToString().Substring(0, 3));
            if (!DataManager.Instance.sData_Pve.ChapterMap.ContainsKey(chapterid))
            {
                return;
            }
            SData_Pve_Chapter chapter = DataManager.Instance.sData_Pve.ChapterMap[chapterid];
            if (!chapter.StageMap.Contains(this.curStageId))
            {
                return;
            }
            this.sDataPveStage = chapter.StageMap[curStageId];
            this.RefreshLastTime();
            return;
        }
        if (m.action == Sm_Pve.Action.PVE_NEXT_SYNC_INFO)
        {
            int chapterid = Convert.ToInt32(curStageId.ToString().Substring(0, 3));
            if (!DataManager.Instance.sData_Pve.ChapterMap.ContainsKey(chapterid))
            {
                return;
            }
            SData_Pve_Chapter chapter = DataManager.Instance.sData_Pve.ChapterMap[chapterid];
            if (!chapter.StageMap.Contains(this.curStageId))
            {
                return;
            }
            this.sDataPveStage = chapter.StageMap[curStageId];
            this.RefreshLastTime();
            return;
        }
    }
}
