/*
 * Plays the ten-battle grab result as a chain of animations. InitUIData makes one hidden result
 * entry per battle, appends the OK button as the last entry, and starts the first tween after 0.2
 * s. Each entry reports back through OnTweenFinish when its scale tween ends. From the third entry
 * on, PlayNext scrolls the list up before it shows the next entry.
 */
using UnityEngine;
using System.Collections;
using soldaNia.mProject.gameServer.protos;
using System.Collections.Generic;
using AlleFen;

public class QHUI_GrabTenBattleResult : UIBase
{
    public GameObject rewardsParent;
    public GameObject itemObj;
    public GameObject okBtnObj;
    public UIScrollView scrollView;
    public TweenPosition tweenPos;

    private SData_FindTreasure data_FindTreasure;
    private List<Sm_Grab_BattleGoods> tenGrabGoods = new List<Sm_Grab_BattleGoods>();
    /// <summary>
    /// Battle entries in order, followed by the OK button as the final element.
    /// </summary>
    private QHList<GameObject> itemObjList = new QHList<GameObject>();

    public void InitUIData()
    {
        data_FindTreasure = DataManager.Instance.data_FindTreasure;
        tenGrabGoods = data_FindTreasure.tenGrabGoods;
        //初始化battleResultInfo
        itemObjList.Clear();
        for (int i = 0; i < tenGrabGoods.Count; i++)
        {
            Sm_Grab_BattleGoods sm_Grab_BattleGoods = tenGrabGoods[i];
            GameObject battleResultInfo = Instantiate(itemObj) as GameObject;
            battleResultInfo.name = string.Format("{0:D4}", i);
            Common.AddChildToGameObject(rewardsParent, battleResultInfo);
            // Starts at zero scale, so each entry stays invisible until its tween plays.
            battleResultInfo.transform.localScale = Vector3.zero;
            QHUI_GrabTenBattleResult_Item script = battleResultInfo.GetComponent<QHUI_GrabTenBattleResult_Item>();
            // Passes the 1-based battle number for the title and the 0-based list index for the
            // callback.
            script.SetUIData(sm_Grab_BattleGoods,i+1,i, this);
            itemObjList.Add(battleResultInfo);
        }
        okBtnObj.transform.localScale = Vector3.zero;
        TweenScale tweenScale = okBtnObj.GetComponent<TweenScale>();
        itemObjList.Add(okBtnObj);
        rewardsParent.GetComponent<QH_Grid>().SetPosition();
        Invoke("fun", 0.2f);
    }

    void fun()
    {
        TweenReward(itemObjList[0]);
    }

    /// <summary>
    /// Stops once the last list element has been reached. With 10 battles the list has 11 entries,
    /// and when entry 9 finishes, entry 10 (the OK button) is played.
    /// </summary>
    public void OnTweenFinish(int index)
    {
        if (index + 1 == itemObjList.Count)
        {
            return;
        }

        StartCoroutine(PlayNext(index + 1));
    }

    IEnumerator PlayNext(int index)
    {
        // The first two entries are shown without scrolling. Each later one moves the list up 250
        // units from where it is now.
        if (index > 1)
        {
            tweenPos.from = rewardsParent.transform.localPosition;
            tweenPos.to = rewardsParent.transform.localPosition + new Vector3(0, 250, 0);
            tweenPos.tweenFactor = 0;
            tweenPos.Play(true);
        }

        // Waits for the scroll tween's duration before showing the next entry.
        yield return new WaitForSeconds(tweenPos.duration);
        // 第11次奖励播放放大承接后面充满整屏
        if (index >= itemObjList.Count - 1)
        {
            TweenReward(itemObjList[index]);
            yield break;
        }
        TweenReward(itemObjList[index]);
    }

    /// <summary>
    /// Battle entries run their own tween, which reports back to this class. The OK button has no
    /// entry component, so its TweenScale is played directly and nothing reports back.
    /// </summary>
    private void TweenReward(GameObject rewardItem)
    {
        QHUI_GrabTenBattleResult_Item item = rewardItem.GetComponent<QHUI_GrabTenBattleResult_Item>();
        if (item != null)
        {
            item.TweenStart();
            return;
        }

        rewardItem.GetComponent<TweenScale>().Play(true);
    }

    void OnOkBtnClick()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.TenGrabResult);
        UIManager.Instance.CloseUIWindow(UITYPE.GrabFragment);
    }
}
