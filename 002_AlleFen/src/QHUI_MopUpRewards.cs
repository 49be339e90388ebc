/*
 * Shows the results of a multi-round mop-up as rows that appear one after another. SetData stores
 * the reward list once and raises a refresh flag. Update then runs Init as a coroutine. Init
 * clones one row per round under rewardsParent, appends the 9001 and 9002 summary objects, lays
 * out the grid and starts the first row. Each row reports back through OnTweenFinish with its list
 * index, and PlayNext then reveals the next entry, scrolling the panel up first from index 2
 * onward. The window closes itself whenever the guide manager is not in free time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class QHUI_MopUpRewards : UIBase
{
    /// <summary>
    /// Per-round reward data from SetData; if it is null, Init builds nothing and nothing animates.
    /// </summary>
    private List<SData_Pve_OnePveRewards> pveRewards = null;
    private int curStageId;
    private bool isNeedRefresh;
    private int times;
    /// <summary>
    /// Set by the first SetData; it makes later SetData calls no-ops and keeps Update from building
    /// before data exists.
    /// </summary>
    private bool isInitialize = false;

    public GameObject oneMopUpRewards;
    public GameObject rewardsParent;
    public GameObject oneMopUpRewards9001;
    public GameObject oneMopUpRewards9002;
    public GameObject oneMopUpRewards9003;
    public GameObject lbMopUpOver;
    public GameObject lbLabelGet;
    public GameObject lbMopUpTermination;
    /// <summary>
    /// Reveal order: round rows by index, then 9001, then 9002; a position in this list is the arg
    /// passed back through OnTweenFinish.
    /// </summary>
    private AlleFen.QHList<GameObject> rewardList = new AlleFen.QHList<GameObject>();
    /// <summary>
    /// Distance the panel moves up before each reveal from index 2 on.
    /// </summary>
    private float distanceY = 230f;
    public TweenPosition mPanelTween;
    public UILabel labelButtonOk;

    private void Update()
    {
        // Checked before isInitialize so the window also closes when SetData was never called.
        if (!NewPlayerGuideManager.Instance.isFreeTime)
        {
            UIManager.Instance.CloseUIWindow(UITYPE.PVE_MOPUPREWARDS);
            return;
        }

        if (!isInitialize)
        {
            return;
        }

        if (isNeedRefresh)
        {
            // Cleared first so Init runs only once per SetData.
            isNeedRefresh = false;
            Common.StartCoroutine(Init());
        }
    }

    void OnDisable()
    {
    }

    public void SetData(List<SData_Pve_OnePveRewards> pveRewards, int stageId, int times)
    {
        if (isInitialize)
        {
            return;
        }
        isInitialize = true;
        this.pveRewards = pveRewards;
        this.curStageId = stageId;
        this.times = times;
        // Rows are built later in Update, not here.
        isNeedRefresh = true;
        // The summary objects stay hidden until Init appends them after the rows.
        oneMopUpRewards9001.gameObject.SetActive(false);
        oneMopUpRewards9002.gameObject.SetActive(false);
        oneMopUpRewards9003.gameObject.SetActive(false);
        GetSetUtils.LabelText(lbMopUpOver.GetComponent<UILabel>(), LanguageManager.GetValue("Campaign.MopUp_Text_Complete"));
        GetSetUtils.LabelText(lbLabelGet.GetComponent<UILabel>(), LanguageManager.GetValue("Common.Button_OK"));
        labelButtonOk.text = LanguageManager.GetValue("Common.Button_OK");
        GetSetUtils.LabelText(lbMopUpTermination.GetComponent<UILabel>(), LanguageManager.GetValue("Campaign.MopUp_Text_End"));
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.PVE_MOPUPREWARDS);
    }

    IEnumerator Init()
    {
        rewardList.Clear();
        if (pveRewards != null)
        {
            int totalNum = pveRewards.Count;
            for (int i = 0; i < totalNum; i++)
            {
                var temp = pveRewards[i];
                // Each clone starts at scale zero so that its own scale tween grows it into view.
                GameObject obj = GameObject.Instantiate(oneMopUpRewards) as GameObject;
                Common.AddChildToGameObject(rewardsParent, obj);
                obj.transform.localScale = Vector3.zero;
                QHUI_MopUpRewardsItem rewardsItem = obj.GetComponent<QHUI_MopUpRewardsItem>();
                // i + 1 is the round number shown in the title; i is the row's index in
                // rewardList, which it later reports back.
                rewardsItem.SetData(temp, curStageId, i + 1, this, i);
                // Example: template "Row", i = 3 gives "Row1003", with the number padded to four
                // digits.
                obj.transform.name = string.Format("{0}{1:d4}", oneMopUpRewards.transform.name, 1000 + i);
                rewardList.Add(obj);
            }
            oneMopUpRewards9001.SetActive(true);
            TweenScale tween = oneMopUpRewards9001.GetComponent<TweenScale>();
            EventDelegate dele = new EventDelegate(this, "OnTweenFinish");
            // At this point the count equals the number of rows, so the parameter is the index
            // 9001 is about to take, and its finish asks for the entry after it.
            dele.parameters[0] = new EventDelegate.Parameter(rewardList.Count);
            tween.onFinished.Add(dele);
            rewardList.Add(oneMopUpRewards9001);
            oneMopUpRewards9002.SetActive(true);
            tween = oneMopUpRewards9002.GetComponent<TweenScale>();
            dele = new EventDelegate(this, "OnTweenFinish");
            dele.parameters[0] = new EventDelegate.Parameter(rewardList.Count);
            rewardList.Add(oneMopUpRewards9002);
            QH_Grid rewardGrid = rewardsParent.GetComponent<QH_Grid>();
            rewardGrid.SetPosition();
            // Only the first entry is started here; every later one is started by the
            // OnTweenFinish → PlayNext chain.
            TweenReward(rewardList[0]);
        }
        yield break;
    }

    public void OnTweenFinish(int arg)
    {
        // The last entry ends the chain.
        if (arg + 1 == rewardList.Count)
        {
            return;
        }
        StartCoroutine(PlayNext(arg + 1));
    }
    IEnumerator PlayNext(int index)
    {
        // The final entry is revealed at once, with no scroll or wait. Example: 3 rounds gives 5
        // entries, so index 4 (9002) plays immediately.
        if (index >= rewardList.Count - 1 && rewardList[index].gameObject != oneMopUpRewards9003)
        {
            TweenReward(rewardList[index]);
            yield break;
        }
        // Indices 0 and 1 fit without scrolling; from 2 on, the panel moves up by distanceY from
        // wherever it is now.
        if (index > 1)
        {
            mPanelTween.from = rewardsParent.transform.localPosition;
            mPanelTween.to = rewardsParent.transform.localPosition + new Vector3(0, distanceY, 0);
            mPanelTween.tweenFactor = 0f;
            mPanelTween.Play(true);
        }

        // The wait also applies at index 1, where no scroll was started.
        yield return new WaitForSeconds(mPanelTween.duration);
        if (this.gameObject == null)
        {
            yield break;
        }
        TweenReward(rewardList[index]);
    }
    private void TweenReward(GameObject rewardItem)
    {
        // Round rows carry the item script; summary objects only have a TweenScale.
        var script = rewardItem.GetComponent<QHUI_MopUpRewardsItem>();
        if(script != null)
        {
            script.BeginTween();
        }
        else
        {
            var twScale = rewardItem.GetComponent<TweenScale>();
            twScale.Play(true);
        }
    }
}
