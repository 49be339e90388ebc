/*
 * Runs the trial tower window. It builds one row per floor from the floor table, unlocks rows from
 * server layer data, and lets the player select a layer to fill the enemy slots and the reward
 * box. An enemy click stores a Layer and asks the server for enemy info; the server's reply,
 * handled in OnReponseMsg, opens hero selection. Other replies rebuild the tower or update an open
 * shop. Claiming a reward runs a timed chain, PlayEffect → OpenBox → OpenUI, that ends in the
 * reward window, whose callback rebuilds the tower. Closing asks for confirmation while a layer is
 * in progress.
 */
using UnityEngine;
using System.Collections;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class QHUI_TrialTower : UIBase
{
    /// <summary>
    /// Prefab cloned once per floor row. towerBottom and towerTop are cloned once per rebuild.
    /// </summary>
    public GameObject towerLayerObj;

    public QH_Grid grid;

    public UILabel resetSurplusLabel;

    public UISprite rewardBox;

    //层数奖励
    public UILabel layerBoxLabel;

    public UILabel resetBtnText;

    /// <summary>
    /// Enemy slots filled in the order of the selected layer's enemy list. Unused slots stay
    /// hidden.
    /// </summary>
    public GameObject[] enemyInfos;

    public GameObject towerBottom;

    public GameObject towerTop;


    public GameObject boxEffect;
    //领奖环节黑色遮罩
    public GameObject blackCover;

    public GameObject lighEffect;

    // 竖型可拖拽UIScrollView
    public UIScrollView scrollView;


    /// <summary>
    /// Re-read from DataManager on every RefreshAll and Refresh, so it always points at the latest
    /// shared tower data.
    /// </summary>
    SData_TrialTower trialTowerData;

    /// <summary>
    /// The selected layer's server info. It is set by InitEnemyInfo and read later by the reward
    /// flow (OnClickRewardUI and OpenUI).
    /// </summary>
    Sm_TrialTower_LayerInfo layerInfo;

    /// <summary>
    /// Set from the server by RefreshAll and by each OnClickLayer. It drives the initial selection,
    /// the scroll position and the marquee threshold.
    /// </summary>
    int currentLayerNum;

    /// <summary>
    /// Set by OnClickEnemy and used by OpenSelectUI once the server answers with enemy info.
    /// </summary>
    Layer currentLayer;

    /// <summary>
    /// The floor table keyed by floor ID, loaded once in OnStart.
    /// </summary>
    QHDictionary<int, QH_Data_TrialTowerFloor> tableData = new QHDictionary<int, QH_Data_TrialTowerFloor>();

    //通过层数号查找ui
    QHDictionary<int, QHUI_TrialTower_TowerLayer> layerInfoScripts = new QHDictionary<int, QHUI_TrialTower_TowerLayer>();

    public override void OnStart()
    {
        if (!isUIInitialized)
        {
            resetBtnText.text = LanguageManager.GetValue("Tower_Reset");
            layerBoxLabel.text = LanguageManager.GetValue("Tower_FloorReward");
            // The table is loaded only on first initialization. RefreshAll runs on every start so
            // the tower reflects current server data.
            tableData = TableManager.Instance.TableTrialTowerFloor.Datas();
        }

        base.OnStart();
        RefreshAll();
    }

    private void RefreshAll()
    {
        // Unlike Refresh, this also takes the current layer from the server and updates the
        // remaining-reset label. Any selection the player made is therefore replaced.
        trialTowerData = DataManager.Instance.data_TrialTower;
        //与服务器通信层数
        currentLayerNum = trialTowerData.InitLayerNum();
        resetSurplusLabel.text = string.Format(LanguageManager.GetValue("HeroOfRoad.TodaySurplus"), trialTowerData.SurplusResetCount);
        InitTowerContent();
    }

    public override void Refresh()
    {
        // Keeps currentLayerNum, so InitTowerContent reselects the layer that was selected before.
        trialTowerData = DataManager.Instance.data_TrialTower;
        InitTowerContent();
    }

    private void InitTowerContent()
    {
        // Everything is torn down and rebuilt. layerInfoScripts is cleared first so it only ever
        // holds rows of the current build.
        layerInfoScripts.Clear();
        Common.ClearChild(grid.gameObject);
        GameObject bottom = Instantiate(towerBottom) as GameObject;
        Common.AddChildToGameObject(grid.gameObject, bottom);
        GameObject top = Instantiate(towerTop) as GameObject;
        Common.AddChildToGameObject(grid.gameObject, top);
        for (int i = 0; i < tableData.keyList.Count; ++i)
        {
            int index = tableData.keyList[i];
            QH_Data_TrialTowerFloor data = tableData[index];
            GameObject towerLayer = Instantiate(towerLayerObj) as GameObject;
            // D4 zero-pads the ID, for example floor 7 becomes "B_TowerLayer:0007".
            towerLayer.name = string.Format("B_TowerLayer:{0:D4}", data.ID);
            Common.AddChildToGameObject(grid.gameObject, towerLayer);
            QHUI_TrialTower_TowerLayer scripts = towerLayer.GetComponent<QHUI_TrialTower_TowerLayer>();
            // Only floors with server info are registered in layerInfoScripts, so OnClickLayer
            // rejects any other floor.
            if (trialTowerData.layerInfos.ContainsKey(data.ID))
            {
                Sm_TrialTower_LayerInfo info = trialTowerData.layerInfos[data.ID];
                layerInfoScripts.Add(info.layerNum, scripts);
                // A floor is unlocked when it is layer 1 or the previous layer's rewards were
                // collected. For example, layer 3 opens only after layer 2's rewards are taken.
                // Only unlocked rows get a click event carrying their layer number.
                if (info.layerNum == 1 ||
                    trialTowerData.layerInfos[info.layerNum - 1].hasGetRewards)
                {
                    scripts.SetUIData(true, info.hasPass, data.FloorName);
                    scripts.SetEvent(this.gameObject, "OnClickLayer", info.layerNum);
                }
                else
                {
                    scripts.SetUIData(false, false, string.Empty);
                }
            }
            else
            {
                scripts.SetUIData(false, false, string.Empty);
            }
        }
        grid.SetPosition();
        // After selecting the current layer, the scrollbar is set to (count − current) / count.
        // The float cast avoids integer division. Example: 20 floors at layer 5 gives 15/20 =
        // 0.75.
        OnClickLayer(currentLayerNum);

        // 将界面滚动到当前层位置
		scrollView.verticalScrollBar.value = (float)(tableData.keyList.Count - currentLayerNum) / tableData.keyList.Count;
    }

    public void OnClickLayer(int layerNum)
    {
        // Guards both the initial selection and clicks, so a locked or unknown layer only logs and
        // leaves the panel unchanged.
        if (!layerInfoScripts.ContainsKey(layerNum))
        {
            LogManager.Instance.LogError("试练塔：　layerInfoDics not contain {0}", layerNum);
            return;
        }
        // The selection state must be updated before InitEnemyInfo so the highlight and the enemy
        // panel refer to the same layer.
        currentLayerNum = layerNum;
        SetSelectState(layerNum);
        InitEnemyInfo(layerNum);
    }

    private void SetSelectState(int layerNum)
    {
        for (int i = 0; i < layerInfoScripts.keyList.Count; ++i)
        {
            int index = layerInfoScripts.keyList[i];
            QHUI_TrialTower_TowerLayer scripts = layerInfoScripts[index];
            if (index == layerNum)
            {
                scripts.SetSelectState(true);
            }
            else
            {
                scripts.SetSelectState(false);
            }
        }
    }

    // 初始化敌人信息
    private void InitEnemyInfo(int layerNum)
    {
        if (!trialTowerData.layerInfos.ContainsKey(layerNum))
        {
            LogManager.Instance.LogError("试练塔：　trialTowerData.layerInfoDics not contain {0}", layerNum);
            return;
        }
        layerInfo = trialTowerData.layerInfos[layerNum];
        // All slots are hidden first, so slots beyond this layer's enemy count stay hidden.
        for (int i = 0; i < enemyInfos.Length; ++i)
        {
            GameObject info = enemyInfos[i];
            info.SetActive(false);
        }

        QHList<string> headIconNames = GetHeadNameList(layerNum);
        QHList<string> headDes = GetHeadDesList(layerNum);
        // These three localized names are defaults. They are replaced by the enemy names whenever
        // GetHeadDesList finds the layer.
        string[] desName = new string[] { 
            LanguageManager.GetValue("Tower_DefenceArmy1"),
            LanguageManager.GetValue("Tower_DefenceArmy2"),
            LanguageManager.GetValue("Tower_DefenceArmy3"),
        };
        if (headDes != null)
        {
            desName = headDes.ToArray();
        }

        for (int i = 0; i < layerInfo.details.enemies.Count; ++i)
        {
            enemyInfos[i].SetActive(true);
            QHUI_TrialTower_EnemyInfo scripts = enemyInfos[i].GetComponent<QHUI_TrialTower_EnemyInfo>();
            // On an unpassed layer each slot shows the recorded fight result for its index and
            // gets a Layer click event. A passed layer shows hasPass and gets no event.
            if (!layerInfo.hasPass)
            {
                scripts.SetUIData(headIconNames[i], desName[i], DataManager.Instance.data_TrialTower.recordFightResult[i]);
                Layer layer = new Layer(layerNum, layerInfo.details.enemies[i], i);
                scripts.SetEvent(this.gameObject, "OnClickEnemy", layer);
            }
            else
            {
                scripts.SetUIData(headIconNames[i], desName[i], layerInfo.hasPass);
            }
        }

        // The box position and scale are reset on every selection, because the open animation may
        // have moved or scaled it.
        rewardBox.transform.localPosition = new Vector3(114, -33, 0);
        rewardBox.transform.localScale = Vector3.one;
        // A claimed box shows the opened sprite without light. An unclaimed box shows the closed
        // sprite and lights only once the layer is passed.
        if (layerInfo.hasGetRewards)
        {
            rewardBox.spriteName = "image_ShiLian_Box";
            lighEffect.gameObject.SetActive(false);
        }
        else
        {
            if (layerInfo.hasPass)
            {
                lighEffect.gameObject.SetActive(true);
            }
            else
            {
                lighEffect.gameObject.SetActive(false);
            }

            rewardBox.spriteName = "image_ShiLian_UnBox";
        }
    }

    /// <summary>
    /// The black cover blocks the screen during the animation. OpenBox is called by name after 1.5
    /// s, so renaming it breaks the chain.
    /// </summary>
    void PlayEffect()
    {
        blackCover.gameObject.SetActive(true);

        rewardBox.gameObject.animation.Play();
        Invoke("OpenBox", 1.5f);
    }

    /// <summary>
    /// Adds a clone of boxEffect under the box and switches to the opened sprite. OpenUI is called
    /// by name 0.2 s later.
    /// </summary>
    void OpenBox()
    {
        blackCover.gameObject.SetActive(false);
        GameObject go = Instantiate(boxEffect) as GameObject;
        Common.AddChildToGameObject(rewardBox.gameObject, go);
        go.SetActive(true);
        rewardBox.spriteName = "image_ShiLian_Box";

        Invoke("OpenUI", 0.2f);
    }

    void OpenUI()
    {
        // Re-enables the collider that OnClickRewardUI disabled. The reward window's callback is
        // Refresh, so closing it rebuilds the tower with the updated claim state.
        rewardBox.gameObject.animation.Stop();
        //开启奖励

        rewardBox.GetComponent<BoxCollider>().enabled = true;

        if (UIManager.Instance.OpenUIWindow(UITYPE.TRIALTOWER_REWARD))
        {
            QHUI_TrialTower_Reward scripts = UIManager.Instance.GetWindowScript<QHUI_TrialTower_Reward>(UITYPE.TRIALTOWER_REWARD);
            scripts.SetUIData(layerInfo);
            scripts.callback = this.Refresh;
        }
    }
    //领取物品动画

    public IEnumerator OnClickRewardUI()
    {
        if (!layerInfo.hasPass)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Tower_GetReward_Prompt"));
            yield break;
        }

        if (layerInfo.hasPass && !layerInfo.hasGetRewards)
        {
            // The collider is disabled first so repeated clicks cannot start the animation chain
            // twice.
            rewardBox.GetComponent<BoxCollider>().enabled = false;
            PlayEffect();
            // Reaching layer 5 or higher also asks the server to broadcast a marquee with the
            // player name and layer number.
            if (currentLayerNum >= 5)
            {
                string playerName = DataManager.Instance.data_player.name;
                string str = string.Format(LanguageManager.GetValue("Marquee.Tower_Text"), playerName, currentLayerNum);
                GGameMsgProcess.Instance.RequestMarquee(str);
            }
        }
    }

    /// <summary>
    /// Only records the chosen enemy and sends the request. The selection UI opens when
    /// RSEP_GET_ENEMY_INFO comes back.
    /// </summary>
    public void OnClickEnemy(Layer layer)
    {
        currentLayer = layer;
        QHUICtr_TrialTower.Instance.RequestEnemyInfo(layer.layerNum, layer.enemyInfo.enemyId, layer.layerEnemyIdx);
    }

    /// <summary>
    /// Decodes each enemy name buffer in list order, so the names line up with enemy slot indices.
    /// Returns null when the layer is missing.
    /// </summary>
    private QHList<string> GetHeadDesList(int layerNum)
    {
        if (DataManager.Instance.data_TrialTower.layerInfos.Contains(layerNum))
        {
            Sm_TrialTower_LayerInfo info = DataManager.Instance.data_TrialTower.layerInfos[layerNum];
            var p = info.details.enemies;
            QHList<string> enemies = new QHList<string>();
            for (int i = 0; i < p.Count; ++i)
            {
                enemies.Add(RuntimeCommon.GetStringByBuffer(p[i].enemyName));
            }
            return enemies;
        }
        else
        {
            return null;
        }

    }

    // 敌人头像信息列表
    private QHList<string> GetHeadNameList(int layerNum)
    {
        if (!DataManager.Instance.data_TrialTower.allEnemyHeads.ContainsKey(layerNum))
        {
            LogManager.Instance.LogError("试练塔：　DataManager.Instance.data_TrialTower.allEnemyHeads not contain {0}", layerNum);
            return null;
        }
        QHList<int> baseInfoIds = DataManager.Instance.data_TrialTower.allEnemyHeads[layerNum];
        QHList<string> headIconNameList = new QHList<string>();
        for (int i = 0; i < baseInfoIds.Count; ++i)
        {
            int id = baseInfoIds[i];
            headIconNameList.Add(GameCommon.GetPlayerHeadById(id));
        }
        return headIconNameList;
    }

    private void OpenSelectUI()
    {
        // Stops without opening hero selection when GameCommon.IsItemBagCellEnough returns false.
        if (!GameCommon.IsItemBagCellEnough())
        {
            return;
        }
        if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_SELECTHERO))
        {
            QHUI_Pve_SelectHero scripts = UIManager.Instance.GetWindowScript<QHUI_Pve_SelectHero>(UITYPE.PVE_SELECTHERO);
            // Uses currentLayer from the last OnClickEnemy together with the enemy heroes held in
            // the tower data.
            scripts.SetData(currentLayer, trialTowerData.enemyHeros);
        }
    }

    public void OnClickResetBtn()
    {
        // Blocks with a prompt when no resets are left; otherwise asks for confirmation first.
        if (trialTowerData.SurplusResetCount <= 0)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Tower_NoResetTime_Prompt"));
            return;
        }
        OpenResetHint();
    }

    //重置提示
    private void OpenResetHint()
    {
        SecondConfirmData.ButtonData[] buttonDatas = new SecondConfirmData.ButtonData[2];

        string str = LanguageManager.GetValue("Tower_Reset");
        string cancel = LanguageManager.GetValue("Tower_Cancel");
        // The first button runs ResetDelNotice. The cancel button has no delegate.
        buttonDatas[0] = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, str, 0, new SecondConfirmData.ButtonDele(ResetDelNotice));
        buttonDatas[0].buttonSpriteNameNormal = "com_BT_01_Up";
        buttonDatas[1] = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, cancel, 0);
        buttonDatas[1].buttonSpriteNameNormal = "com_BT_05_Up";
        string str1 = LanguageManager.GetValue("Tower_Reset_Txt");
        string str2 = LanguageManager.GetValue("Common.BagFull_Title");
        SecondConfirmData data = new SecondConfirmData(str2, str1, buttonDatas);
        UIManager.Instance.OpenSecondConfirmWindow(data);
    }

    //重置点击结果
    private void ResetDelNotice(params object[] param)
    {
        // Only sends the request. The tower is redrawn when the server's response reaches
        // OnReponseMsg.
        QHUICtr_TrialTower.Instance.RequestReset();
    }

    //商店
    public void OnClickShopBtn()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.TRIALTOWERSHOP);
    }

    //规则
    public void OnClickRuleBtn()
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.CommonRule))
        {
            QHUI_CommonRule scripts = UIManager.Instance.GetWindowScript<QHUI_CommonRule>(UITYPE.CommonRule);
            string value = ConfigLoaderUtils.Parse<string, string>(TableManager.Instance.TableTrialTowerConfig, TrialConfigConstants.TRIALTOWER_RULE_INSTRUCTION);
            string str = LanguageManager.GetValue(value);
            scripts.SetUIData(str);
        }
    }

    //Close
    public void OnClickCloseBtn()
    {
        // While a layer is in progress, closing needs confirmation and abandons the layer.
        // Otherwise the window closes right away.
        if (!DataManager.Instance.data_TrialTower.duringLayer)
        {
            OnTween1();
        }
        else
        {
            OpenCloseHint();
        }
    }

    /// <summary>
    /// Handler for EventManager.OnOpenMainBag. It runs the supplied action at once when no layer is
    /// in progress; otherwise it attaches the action to the Quit button of a confirmation. Unlike
    /// CloseDelNotice, it does not clear the current layer itself.
    /// </summary>
    private void OpenCloseHint1(SecondConfirmData.ButtonDele ButtonMsg)
    {
        if (!DataManager.Instance.data_TrialTower.duringLayer)
        {
            ButtonMsg();
        }
        else
        {
            SecondConfirmData.ButtonData[] buttonDatas = new SecondConfirmData.ButtonData[2];

            string str = LanguageManager.GetValue("Tower_Quit");
            string cancel = LanguageManager.GetValue("Tower_Cancel");
            buttonDatas[0] = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, str, 0, ButtonMsg);
            buttonDatas[0].buttonSpriteNameNormal = "com_BT_01_Up";
            buttonDatas[1] = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, cancel, 0);
            buttonDatas[1].buttonSpriteNameNormal = "com_BT_05_Up";
            string str1 = LanguageManager.GetValue("Tower_QuitTheFloor");
            string str2 = LanguageManager.GetValue("Common.BagFull_Title");
            SecondConfirmData data = new SecondConfirmData(str2, str1, buttonDatas);
            UIManager.Instance.OpenSecondConfirmWindow(data);

        }
    }

    //关闭提示 （直接再挑战中放弃计算场次）
    private void OpenCloseHint()
    {
        SecondConfirmData.ButtonData[] buttonDatas = new SecondConfirmData.ButtonData[2];

        string str = LanguageManager.GetValue("Tower_Quit");
        string cancel = LanguageManager.GetValue("Tower_Cancel");
        buttonDatas[0] = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, str, 0, new SecondConfirmData.ButtonDele(CloseDelNotice));
        buttonDatas[0].buttonSpriteNameNormal = "com_BT_01_Up";
        buttonDatas[1] = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, cancel, 0);
        buttonDatas[1].buttonSpriteNameNormal = "com_BT_05_Up";
        string str1 = LanguageManager.GetValue("Tower_QuitTheFloor");
        string str2 = LanguageManager.GetValue("Common.BagFull_Title");
        SecondConfirmData data = new SecondConfirmData(str2, str1, buttonDatas);
        UIManager.Instance.OpenSecondConfirmWindow(data);
    }

    //关闭点击结果
    private void CloseDelNotice(params object[] param)
    {
        // The current layer settings are cleared before the close tween starts.
        DataManager.Instance.data_TrialTower.ClearCurLayerSet();
        OnTween1();
    }

    private void OnTween1()
    {
        // Plays the scale tween backwards and adds CloseUIwindow, by method name, to onFinished.
        // The window therefore closes only after the tween ends.
        TweenScale ts = this.GetComponent<TweenScale>();
        EventDelegate de = new EventDelegate(this, "CloseUIwindow");
        ts.PlayReverse();
        ts.onFinished.Add(de);
    }

    void CloseUIwindow()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.TRIALTOWER);
    }

    public override void OnEnable()
    {
        // Registration here and removal in OnDisable must stay paired so a hidden window receives
        // no tower messages or bag events.
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_TRIAL_TOWER, OnReponseMsg);
        EventManager.Instance.OnOpenMainBag += OpenCloseHint1;
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_TRIAL_TOWER, OnReponseMsg);
        EventManager.Instance.OnOpenMainBag -= OpenCloseHint1;
    }

    public void OnReponseMsg(GTCPMessage msg)
    {
        var m = msg as NSMTrialTower;
        // Reward and sync responses rebuild everything through RefreshAll, which also moves the
        // selection to the layer the server reports.
        if (m.msg.action == Sm_TrialTower.Action.RSEP_GET_REWARDS)
        {
            // 获取奖励
            RefreshAll();
        }
        else if (m.msg.action == Sm_TrialTower.Action.RSEP_SYNC)
        {
            RefreshAll();
        }
        else if (m.msg.action == Sm_TrialTower.Action.RSEP_GET_ENEMY_INFO)
        {
            OpenSelectUI();
        }
        else if (m.msg.action == Sm_TrialTower.Action.RSEP_CLIENT_BATTLE_RESULT)
        {
            // After a battle result the reward window is closed and the tower is rebuilt with the
            // selection kept.
            if (UIManager.Instance.IsOpen(UITYPE.TRIALTOWER_REWARD))
            {
                UIManager.Instance.CloseUIWindow(UITYPE.TRIALTOWER_REWARD);
            }
            Refresh();
            // If the first reported layer equals the floor count (for example layer 30 of 30), the
            // top is reached and no next-floor prompt is shown.
            if (m.msg.allLayersInfo.Count > 0 && m.msg.allLayersInfo[0].layerNum == TableManager.Instance.TableTrialTowerFloor.Datas().Count)
            {
                return;//到塔顶
            }
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Tower_OpenNextMission_Prompt"));
        }
        else if (m.msg.action == Sm_TrialTower.Action.RSEP_SYNC_GOODS)
        {
            // Shop responses only matter while the shop window is open. Goods sync calls
            // UpdateData; point exchange and time purchases call Refresh.
            if (UIManager.Instance.IsOpen(UITYPE.TRIALTOWERSHOP))
            {
                QHUI_TrialTowerShop scripts = UIManager.Instance.GetWindowScript<QHUI_TrialTowerShop>(UITYPE.TRIALTOWERSHOP);
                if (scripts == null)
                {
                    return;
                }
                scripts.UpdateData();
            }
        }
        else if (m.msg.action == Sm_TrialTower.Action.RSEP_POINTEXCHANGE)
        {
            if (UIManager.Instance.IsOpen(UITYPE.TRIALTOWERSHOP))
            {
                QHUI_TrialTowerShop scripts = UIManager.Instance.GetWindowScript<QHUI_TrialTowerShop>(UITYPE.TRIALTOWERSHOP);
                if (scripts == null)
                {
                    return;
                }
                scripts.Refresh();
            }
        }
        else if (m.msg.action == Sm_TrialTower.Action.ON_BUY_TIMES)
        {
            if (UIManager.Instance.IsOpen(UITYPE.TRIALTOWERSHOP))
            {
                QHUI_TrialTowerShop scripts = UIManager.Instance.GetWindowScript<QHUI_TrialTowerShop>(UITYPE.TRIALTOWERSHOP);
                if (scripts == null)
                {
                    return;
                }
                scripts.Refresh();
            }
        }
    }
}

/// <summary>
/// Click message for one enemy slot, holding the layer number, the server enemy entry and the slot
/// index i. It is stored as currentLayer and passed to hero selection.
/// </summary>
public struct Layer
{
    public int layerNum;
    public Sm_TrialTower_Enemy enemyInfo;
    public int layerEnemyIdx;

    public Layer(int layerNum, Sm_TrialTower_Enemy enemyInfo, int layerEnemyIdx)
    {
        this.layerNum = layerNum;
        this.enemyInfo = enemyInfo;
        this.layerEnemyIdx = layerEnemyIdx;
    }
}
