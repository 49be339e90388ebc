/*
 * Runs the country war battle screen: the hero card fan, the battle countdown, and the results
 * against each enemy team in turn. Start arms two timestamps that Update polls each frame; -1
 * means a timer is off. showDelay triggers the card fan, and playdelay starts the results.
 * StartCalculateResult either adds every result at once when isSkip is set, or starts timed
 * playback, where StartNextBattleInfo shows one enemy per tick and re-arms the timer until the
 * list is used up. Team panels and the result rows read the shared lists on the QHUICtr_CountryWar
 * instance.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class QHUI_CountryWarBattle : UIBase
{
    /// <summary>
    /// Seconds between two results during timed playback.
    /// </summary>
    private float spaceMaxTime = 1.3f;
    public GameObject countryWarCard;
    public GameObject closeButton;
    public UILabel battlecuntdownTipTime;
    public UILabel battlecountdownTime;
    public UILabel mylangyannumber;
    public GameObject myTeamobject;
    private QHUI_CountryWarTeamInfo myTeamobjectInfo;
    public GameObject enemyTeamobject;
    private QHUI_CountryWarTeamInfo enemyTeamobjectInfo;
    public UIGrid uigrid;

    public UIScrollView resultUiScrollview;
    public GameObject copyResultInfoPanel;

    public GameObject resultBackSprite;
    public GameObject swordSprite01;
    public GameObject swordSprite02;
    private ParticleSystem effect;

    public UILabel resultTipLabel;
    /// <summary>
    /// Time.time stamps; -1 marks a timer that is off, and Update checks for -1 before comparing.
    /// </summary>
    private float currentRecordTime = -1;
    private float currentResultTime = -1;
    private float playdelay = -1;
    private float showDelay = -1;
    private bool isStartPlay = false;
    /// <summary>
    /// Index into enemyList of the result that StartNextBattleInfo shows next; Update advances it
    /// after each call.
    /// </summary>
    private int currentShowIndex = 0;
    /// <summary>
    /// Read when playdelay fires, so it must be set before then to take effect.
    /// </summary>
    public bool isSkip = false;

    public override void OnStart()
    {
        // Closing the window also switches the music back to the login BGM, if one is configured.
        UIEventListener.Get(closeButton).onClick = (delegate(GameObject obj)
        {
            UIManager.Instance.CloseUIWindow(UITYPE.CountryWarBattle);
            string bgm = LocalGameConfig.GetStringValue("Login.BGM");
            if (!string.IsNullOrEmpty(bgm)) // 恢复背景音乐
            {
                SoundManager.instance.PlayBGM(bgm);
            }
        });

        battlecuntdownTipTime.text = LanguageManager.GetValue("CountryWar.Battle_Time");
    }

    void Start()
    {
        UpdateLangYanValue();

        if (myTeamobjectInfo == null)
        {
            myTeamobjectInfo = myTeamobject.GetComponent<QHUI_CountryWarTeamInfo>();
        }
        myTeamobject.SetActive(false);
        if (enemyTeamobjectInfo == null)
        {
            enemyTeamobjectInfo = enemyTeamobject.GetComponent<QHUI_CountryWarTeamInfo>();
        }
        enemyTeamobject.SetActive(false);
        resultBackSprite.SetActive(false);
        // Results wait for the cards to finish: 0.8 s plus 0.3 s per hero, e.g. 5 heroes gives 2.3
        // s after Start.
        playdelay = Time.time + 0.8f;
        if (QHUICtr_CountryWar.Instacne.heroList != null)
        {
            playdelay += QHUICtr_CountryWar.Instacne.heroList.Count * 0.30f;
        }
        showDelay = Time.time + 0.8f;
        SoundManager.StaticPlayBGM("Sound/BGM/BGM_GuoZhan02");
    }

    void StartCalculateResult()
    {
        enemyTeamobject.SetActive(true);
        myTeamobject.SetActive(true);
        resultBackSprite.SetActive(true);
        if (QHUICtr_CountryWar.Instacne.enemyList != null && QHUICtr_CountryWar.Instacne.enemyList.Count > 0)
        {
            // Timed playback shows the first result 1 s later; the scroll view stays disabled
            // until the last result is shown.
            if (isSkip == false)
            {
                currentRecordTime = Time.time + 1.0f;
                currentResultTime = Time.time + 1.0f;
                resultUiScrollview.enabled = false;
                isStartPlay = true;
            }
            else {
                // Skip mode builds a result row for every enemy at once, and the enemy panel ends
                // on the last enemy.
                for (int i = 0; i < QHUICtr_CountryWar.Instacne.enemyList.Count; i++)
                {
                    Sm_Kingdom_Enemy enemyData = QHUICtr_CountryWar.Instacne.enemyList[i];
                    GameObject resultInfoPanel = Instantiate(copyResultInfoPanel) as GameObject;
                    resultInfoPanel.transform.parent = uigrid.transform;
                    resultInfoPanel.transform.localPosition = Vector3.zero;
                    resultInfoPanel.transform.localScale = Vector3.one;
                    QHUI_CountryWarResult temp = resultInfoPanel.GetComponent<QHUI_CountryWarResult>();
                    temp.ShowBattleResult(enemyData);

                   
                }
                uigrid.repositionNow = true;
                uigrid.Reposition();
                myTeamobjectInfo.UpdateShwoTeamPanel(QHUICtr_CountryWar.Instacne.teamList, true);
                enemyTeamobjectInfo.UpdateShwoTeamPanel(QHUICtr_CountryWar.Instacne.enemyList[QHUICtr_CountryWar.Instacne.enemyList.Count - 1], true);
                PlaySwordAnimtion();
            }
        }
        else 
        {
            // With no enemies, StartNextBattleInfo still refreshes our team and plays the swords,
            // then ends playback at once, since the list is empty.
            resultTipLabel.text = LanguageManager.GetValue("CountryWar.Battle_NoPeople");
            StartNextBattleInfo();
            enemyTeamobject.SetActive(false);
        }
        
    }
    void Update()
    {

        if (playdelay != -1 && Time.time >= playdelay)
        {
            playdelay = -1;
            StartCalculateResult();
        }
        if (showDelay != -1 && Time.time >= showDelay)
        {
            showDelay = -1;
             countryWarCard.GetComponent<QHUICountryWarCard>().UpdateCountryWarCard();
        }

        if (QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Battle)
        {
            
            // Minutes and Seconds are the components of the span, not totals; a span that has run
            // out gives 0 or negative parts, which are shown as "00", e.g. 65 s left shows
            // "01:05".
            System.TimeSpan span = QHUICtr_CountryWar.Instacne.battleCountdownTime - TimeUtils.GetServerDateTime();
            string minutes = span.Minutes.ToString();
            if (span.Minutes <= 0)
            {
                minutes = "00";
            }
            else if (span.Minutes < 10)
            {
                minutes = "0" + span.Minutes.ToString();
            }

            string seconds = span.Seconds.ToString();
            if (span.Seconds <= 0)
            {
                seconds = "00";
            }
            else if (span.Seconds < 10)
            {
                seconds = "0" + span.Seconds.ToString();
            }
            battlecountdownTime.text = string.Format("{0}:{1}", minutes, seconds);
        }
        if (isStartPlay == true)
        {
            
            // The index is advanced only after StartNextBattleInfo, so that call shows the current
            // enemy and decides whether it was the last. With 3 enemies, results appear at +1 s,
            // +2.3 s and +3.6 s.
            if (currentResultTime != -1 && Time.time >= currentResultTime)
            {
                currentResultTime = -1;
                StartNextBattleInfo();
                currentShowIndex++;
            }
        }
    }

    private void PlaySwordAnimtion()
    {
        // The sword container fades in at 0.3 s. Both swords swing from ±100 degrees to 0 and fade
        // in at 0.4 s, so the swing ends at 0.55 s.
        swordSprite01.transform.parent.gameObject.GetComponent<UISprite>().alpha = 0;
        TweenAlpha ta = UITweener.Begin<TweenAlpha>(swordSprite01.transform.parent.gameObject, 0.1f);
        ta.delay = 0.30f;
        ta.from = 0;
        ta.to = 1f;
        ta.PlayForward();

        // 剑动画1

        swordSprite01.GetComponent<UIWidget>().alpha = 0;

        TweenRotation tr = UITweener.Begin<TweenRotation>(swordSprite01, 0.15f);
        tr.delay = 0.40f; ;
        tr.from = new Vector3(0, 0, 100);
        tr.to = new Vector3(0, 0, 0);
        tr.PlayForward();

        TweenAlpha ta2 = UITweener.Begin<TweenAlpha>(swordSprite01, 0.1f);
        ta2.delay = 0.40f;
        ta2.from = 0;
        ta2.to = 1f;
        ta2.PlayForward();
        // 剑动画2
        swordSprite02.GetComponent<UIWidget>().alpha = 0;

        TweenRotation tr2 = UITweener.Begin<TweenRotation>(swordSprite02, 0.15f);
        tr2.delay = 0.40f ; ;
        tr2.from = new Vector3(0, 0, -100);
        tr2.to = new Vector3(0, 0, 0);
        tr2.PlayForward();

        // When the second sword lands, the particle effect is loaded and parented on the first
        // call only. It is stopped before Play so every clash restarts it from the beginning, and
        // the battle start sound plays.
        tr2.AddOnFinished(new EventDelegate(delegate ()
        {
            if (this.effect == null)
            {
                
                GameObject resource = ResourceManager.Instance.GetManualResource("Game/Effect/UI/e_ui_Magic", typeof(GameObject)) as GameObject;
                effect = (Instantiate(resource) as GameObject).GetComponent<ParticleSystem>();
                effect.transform.parent = swordSprite01.transform.parent.transform;
                effect.transform.localScale = Vector3.one;
                effect.transform.localPosition = Vector3.zero;
            }

            if (effect.isPlaying)
                    effect.Stop();
            effect.Play();
            SoundManager.instance.PlaySE("Sound/SE/UISE_Battle_Begin");
        }));

        TweenAlpha ta3 = UITweener.Begin<TweenAlpha>(swordSprite02, 0.1f);
        ta3.delay = 0.40f;
        ta3.from = 0;
        ta3.to = 1f;
        ta3.PlayForward();
    }

    private void StartNextBattleInfo()
    {
        // Both team panels are refreshed for the current enemy before the swords play; the enemy
        // panel is left as it is once the index is past the list.
        myTeamobjectInfo.UpdateShwoTeamPanel(QHUICtr_CountryWar.Instacne.teamList, true);
        if (QHUICtr_CountryWar.Instacne.enemyList != null && currentShowIndex < QHUICtr_CountryWar.Instacne.enemyList.Count)
        {
            enemyTeamobjectInfo.UpdateShwoTeamPanel(QHUICtr_CountryWar.Instacne.enemyList[currentShowIndex], true);
        }
        PlaySwordAnimtion();
        if (QHUICtr_CountryWar.Instacne.enemyList != null && currentShowIndex < QHUICtr_CountryWar.Instacne.enemyList.Count)
        {
            Sm_Kingdom_Enemy enemyData = QHUICtr_CountryWar.Instacne.enemyList[currentShowIndex];
            GameObject resultInfoPanel = Instantiate(copyResultInfoPanel) as GameObject;
            resultInfoPanel.transform.localPosition = Vector3.zero;
            resultInfoPanel.transform.localScale = Vector3.one;
            QHUI_CountryWarResult temp = resultInfoPanel.GetComponent<QHUI_CountryWarResult>();
            resultInfoPanel.transform.parent = uigrid.transform;
            // Rows are named by how many results remain, e.g. with 3 enemies index 0 gives "1003"
            // and index 2 gives "1001".
            resultInfoPanel.name = "100" + (QHUICtr_CountryWar.Instacne.enemyList.Count - currentShowIndex).ToString();
            uigrid.repositionNow = true;
            uigrid.Reposition();
            temp.ShowBattleResult(enemyData);
            if (resultInfoPanel != null)
            {
                // The row stays invisible through its 0.6 s delay, then pops in from triple size
                // just after the swords land at 0.55 s.
                resultInfoPanel.GetComponent<UIWidget>().alpha = 0;
                TweenScale t = UITweener.Begin<TweenScale>(resultInfoPanel, 0.2f);
                t.from = Vector3.one * 3f;
                t.to = Vector3.one;
                t.delay = 0.6f;
                t.PlayForward();
                TweenAlpha tt = UITweener.Begin<TweenAlpha>(resultInfoPanel, 0.2f);
                tt.from = 0;
                tt.to = 1;
                tt.delay = 0.6f;
                tt.PlayForward();
            }
        }

        // Playback stops when this result was the last one or there is no list; otherwise the next
        // tick is armed spaceMaxTime ahead.
        if (QHUICtr_CountryWar.Instacne.enemyList == null || currentShowIndex + 1 >= QHUICtr_CountryWar.Instacne.enemyList.Count)
        {
            isStartPlay = false;
            resultUiScrollview.enabled = true;
        }
        else 
        {
            currentResultTime = Time.time + spaceMaxTime;
            currentRecordTime = Time.time + 1.30f;
        }
        
    }
    /// <summary>
    /// Adds a result row for the current index with no tweens, and re-arms or stops the timer like
    /// StartNextBattleInfo. enemyList must not be null here.
    /// </summary>
    private void ShowResult()
    { 
        if (currentShowIndex < QHUICtr_CountryWar.Instacne.enemyList.Count)
        {
            Sm_Kingdom_Enemy enemyData = QHUICtr_CountryWar.Instacne.enemyList[currentShowIndex];
            GameObject resultInfoPanel = Instantiate(copyResultInfoPanel) as GameObject;
            resultInfoPanel.transform.localPosition = Vector3.zero;
            resultInfoPanel.transform.localScale = Vector3.one;
            QHUI_CountryWarResult temp = resultInfoPanel.GetComponent<QHUI_CountryWarResult>();
            resultInfoPanel.transform.parent = uigrid.transform;
            uigrid.repositionNow = true;
            uigrid.Reposition();
            temp.ShowBattleResult(enemyData);
        }

        if (currentShowIndex + 1 >= QHUICtr_CountryWar.Instacne.enemyList.Count)
        {
            isStartPlay = false;
        }
        else 
        {
            currentResultTime = Time.time + spaceMaxTime;
            currentRecordTime = Time.time + 2.0f;
        }
        
    }

    public void UpdateLangYanValue()
    {
        // The localized template gets the player's current count from the controller; it is called
        // from Start and can be called again to refresh.
        mylangyannumber.text = string.Format(LanguageManager.GetValue("CountryWar.Battle_Rocket"), QHUICtr_CountryWar.Instacne.myLangYan);
    }
}
