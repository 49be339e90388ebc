/*
 * Shows the result of a single grab battle: win or loss, both names, the fragment taken if any,
 * and a row of face-down reward cards. The player picks one card. It turns to show the first
 * reward, and then the other cards turn in order to show the rest. The OK button works only after
 * a pick. Depending on the battle type it then returns to the city scene and reopens the treasure
 * windows, or closes the result windows.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using System.Collections.Generic;

public class QHUI_GrabOnceBattleResult : UIBase
{
    public UILabel title;
    public UILabel myName;
    public UILabel OppositeName;
    public UILabel fragmentFlag;
    public UILabel fragment;
    public UILabel rewardFlag;
    public QH_Grid grid;
    public UILabel hintLabel;
    public GameObject hintBg;
    public UILabel okBtnText;

    public GameObject uiItemObj;
    private SData_FindTreasure data_FindTreasure;
    /// <summary>
    /// Set once a card has been picked, and required by OnOkBtnClick.
    /// </summary>
    private bool getReward = false;
    /// <summary>
    /// Allows only one pick per build. InitUIData sets it and OnAwardItemClick clears it.
    /// </summary>
    private bool first = false;    

    private QHUI_GrabOnceBattleResult_AwardItem script;
    /// <summary>
    /// The cards not yet picked, in display order. The picked card is removed so that TurnOver can
    /// map the remaining ones to rewards 1, 2 and so on.
    /// </summary>
    List<QHUI_GrabOnceBattleResult_AwardItem> awardItems = new List<QHUI_GrabOnceBattleResult_AwardItem>();
    public override void OnStart()
    {
        fragmentFlag.text = LanguageManager.GetValue("Indiana_RobSuccess");
        rewardFlag.text = LanguageManager.GetValue("Indiana_GexExtraAward");
        okBtnText.text = LanguageManager.GetValue("Indiana_Confirm");

        hintLabel.text = LanguageManager.GetValue("Indiana_RobDefeated");

        InitUIData();
    }

    public void InitUIData()
    {
        data_FindTreasure = DataManager.Instance.data_FindTreasure;
        //战斗胜利或失败标志

        title.text = data_FindTreasure.fightResult ? LanguageManager.GetValue("Indiana_BattleSuccess") : LanguageManager.GetValue("Indiana_BattleDefeated");
        //自己的名字
        myName.text = DataManager.Instance.data_player.name;
        //对手的名字
        OppositeName.text = RuntimeCommon.GetStringByBuffer(data_FindTreasure.enemyName);

        // A fragmentId of 0 means no fragment was taken: the hint background is shown and the
        // fragment labels are hidden.
        if (data_FindTreasure.fragmentId == 0)
        {
            ChangeShow(true);
        }
        else if (title.text == LanguageManager.GetValue("Indiana_BattleDefeated"))
        {
            hintBg.SetActive(true);
            fragmentFlag.gameObject.SetActive(false);
            fragment.gameObject.SetActive(false);
        }
        else
        {
            ChangeShow(false);
             QH_Data_ItemTemplate_AntiqueFragment fragmentData = TableManager.Instance.TableItemTemplate_AntiqueFragment.GetElement(data_FindTreasure.fragmentId);
            //抢夺的碎片名字
            fragment.text = LanguageManager.GetValue(fragmentData._Name);            
        }

        awardItems.Clear();
        first = true;
        // Removes the previous cards before new ones are made, one for each entry in
        // onceGrabGoods.
        Common.ClearChild(grid.gameObject);
        for (int i = 0; i < data_FindTreasure.onceGrabGoods.Count; i++)
        {
            GameObject uiItem = Instantiate(uiItemObj) as GameObject;

            Common.AddChildToGameObject(grid.gameObject, uiItem);
            uiItem.transform.localScale = new Vector3(0.8f, 0.8f, 0);
            QHUI_GrabOnceBattleResult_AwardItem script = uiItem.GetComponent<QHUI_GrabOnceBattleResult_AwardItem>();
            // Each card calls OnAwardItemClick on this window with its own index through
            // SendMessage.
            script.SetEvent(base.gameObject, "OnAwardItemClick", i);
            awardItems.Add(script);
        }

        grid.SetPosition();

        getReward = false;
    }

    //用于在抢夺成功后，隐藏碎片显示
    private void ChangeShow(bool flag)
    {
        // Shows the hint background when flag is true, or the fragment labels when it is false.
        // The two are never shown together.
        hintBg.SetActive(flag);
        fragmentFlag.gameObject.SetActive(!flag);
        fragment.gameObject.SetActive(!flag);
    }
    void OnAwardItemClick(int index)
    {
        if (!first)
        {
            return;
        }
        //三选一标志指针
        script = awardItems[index];
        awardItems.Remove(script);

        // The picked card always shows onceGrabGoods[0], whichever position it has. TurnOver runs
        // as the flip callback, once this card has finished revealing.
        script.TurnAwardItem(data_FindTreasure.onceGrabGoods[0], () =>
        {
            TurnOver();
        });

        first = false;
        getReward = true;
    }

    //因第一个是点中的，所以此处感裸一个，下标不发生变化
    void TurnOver()
    {
        // Card j of the remaining list shows reward j+1. For example, with three cards and the
        // last one picked, cards 0 and 1 show rewards 1 and 2.
        for (int j = 0; j < awardItems.Count; j++)
        {
            QHUI_GrabOnceBattleResult_AwardItem turn = awardItems[j];
            turn.TurnAwardItem(data_FindTreasure.onceGrabGoods[j + 1], null);
        }
    }
    void OnOkBtnClick()
    {
        if (!getReward)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Indiana_FirstDraw"));
            return;
        }
        if (data_FindTreasure.grabBattleType == GrabType.Grab)
        {
            // Registers the window reopening to run after the scene change, then starts the change
            // to the city scene.
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, OpenUIWindow, true);
            SceneManager.Instance.ChangeSceneToCityMain();
        }
        else if (data_FindTreasure.grabBattleType == GrabType.MopUp)
        {
            UIManager.Instance.CloseUIWindow(UITYPE.OnceGrabResult);
            // When a fragment was won, the grab list is closed as well.
            if (data_FindTreasure.fragmentId != 0)
            {
                UIManager.Instance.CloseUIWindow(UITYPE.GrabFragment);
            }
        }
    }
    /// <summary>
    /// Matches the notify callback signature. It opens the two windows and returns null without
    /// starting a coroutine.
    /// </summary>
    Coroutine OpenUIWindow(params System.Object[] objs)
    {
        UIManager.Instance.OpenUIWindow(UITYPE.HEROOFROAD, SHOW_EFFECT.NONE);
        UIManager.Instance.OpenUIWindow(UITYPE.FindTreasure, SHOW_EFFECT.NONE);
        return null;
    }
}
