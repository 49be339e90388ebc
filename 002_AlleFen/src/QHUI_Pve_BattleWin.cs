/*
 * Runs the victory panel shown after a battle, and what it shows depends on the current scene
 * type. OnEnable looks up the stage rows for the modes that have them. It then starts a chain of
 * coroutines: the title words slide in and bounce, the stars appear, the gains are filled in, and
 * the hero heads and experience bars are revealed. Last comes either a PvP or officer score roll
 * or the item drops, and then the continue or exit buttons appear. The table rows, the star count
 * and the pooled item cells are fields that later steps of the chain read. The button handlers
 * register a callback for after the change to the city scene, which opens the window that matches
 * the mode just played.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AlleFen;
using UnityEngine;

public class QHUI_Pve_BattleWin : UIBase
{
    /// <summary>
    /// Star sprites, shown one by one by PlayStarEffect; a star count above this array's length
    /// would index past its end.
    /// </summary>
    public UISprite[] starList;

    public GameObject itemCopy;

    public QH_Grid mGrid;

    /// <summary>
    /// Hero head slots. sliderList, tweenList, labelHeroGetExpList, levelMax and spriteLevelUp are
    /// indexed by the same slot number, so all of them need at least as many entries as there are
    /// non-story heroes.
    /// </summary>
    public GameObject[] heroHeadList;

    public UISlider[] sliderList;

    public QH_TweenProgressBarEx[] tweenList;

    public UILabel[] labelHeroGetExpList;

    public GameObject[] levelMax;

    public UILabel labelLevel;

    public GameObject levelUpEffect;

    public UILabel[] labelResourceList;

    public QH_Grid mResourceGrid;

    public GameObject premiums;

    /// <summary>
    /// Each of these tweens gets OnStarTweenEnd added to its finish list on every enable after the
    /// first, which plays the star sound and shakes the camera.
    /// </summary>
    public TweenScale[] starTween;

    public GameObject[] spriteLevelUp;

    /// <summary>
    /// Stays false until the first OnEnable, which only sets it, so the victory sequence runs from
    /// the second enable onward.
    /// </summary>
    public bool isInitialize;

    public GameObject buttonContinue;

    public GameObject pvpRankHint;

    public UILabel preLabel;

    public UILabel countLabel;

    public UILabel postLabel;

    public TweenScale wordLeft;

    public TweenScale wordRight;

    /// <summary>
    /// Optional second pair of title words. Every use checks them first, so they can be left
    /// unassigned.
    /// </summary>
    public TweenScale wordLeft2;

    public TweenScale wordRight2;

    public GameObject gainContainer;

    public GameObject rankContainer;

    public GameObject backLight;

    public GameObject nextLevelBtn;

    public UILabel clearDes;

    public GameObject exitBtn;

    public UILabel curLayer;

    public GameObject bossRewardObject;

    public UILabel bossDamageMoney;

    /// <summary>
    /// Rows looked up in OnEnable for the PvE stage, the hero-road chapter child and the cave wave.
    /// They are read later by RefreshGain, RefreshHero and RefreshItem, and each keeps its old
    /// value when no new row is found.
    /// </summary>
    protected QH_Data_PVEStage tableData_Pve;

    protected QH_Data_HeroOfRoad_Content tableData_HeroOfRoad;

    protected QH_Data_MysteryCavernStage tableData_MysteriousCave;

    /// <summary>
    /// Kept between enables; scenes not matched in RefreshStarLevel reuse whatever value is here,
    /// and zero or less is shown as three stars.
    /// </summary>
    protected int starLevel;

    /// <summary>
    /// Pool of drop cells under mGrid. GetItemObj reuses entries by index, and cells past the
    /// current drop count are hidden rather than destroyed.
    /// </summary>
    protected QHList<GameObject> itemList = new QHList<GameObject>();

    /// <summary>
    /// Hides the boss reward, the premium marker and every hero head so that the sequence can
    /// reveal them later. It also removes any TweenScale on the continue button, because UIEffect
    /// adds a fresh one when the button is shown.
    /// </summary>
    public override void OnStart()
    {
        if (bossRewardObject != null)
        {
            bossRewardObject.SetActive(false);
        }
        premiums.gameObject.SetActive(false);
        for (int i = 0; i < heroHeadList.Length; i++)
        {
            heroHeadList[i].gameObject.SetActive(false);
        }
        if (buttonContinue.GetComponent<TweenScale>())
        {
            UnityEngine.Object.Destroy(buttonContinue.GetComponent<TweenScale>());
        }
    }

    /// <summary>
    /// Starts the victory sequence. The order matters: the table rows are fetched here, before the
    /// coroutine chain, because RefreshGain and RefreshItem read them later.
    /// </summary>
    public override void OnEnable()
    {
        if (!isInitialize)
        {
            isInitialize = true;
            return;
        }

        // Outside the league boss scene both title sprites are reset here, and the cave branch
        // below may replace them again.
        if (SceneManager.Instance.currentScene != SCENETYPE.LEAGUEBOSS)
        {
            wordLeft.gameObject.GetComponent<UISprite>().spriteName = "image_PVE_20";
            wordRight.gameObject.GetComponent<UISprite>().spriteName = "image_PVE_21";
        }

        RefrshLabel();
        SoundManager.instance.StopBGM();
        SoundManager.instance.PlaySE("Sound/SE/UISE_PVE_win");
        // The handlers are added on each enable, so the finish lists grow every time the panel is
        // shown again.
        for (int i = 0; i < starTween.Length; i++)
        {
            starTween[i].onFinished.Add(new EventDelegate(this, "OnStarTweenEnd"));
        }
        // Sets the first squash target (x 0.6, y 1.3) before the chain starts;
        // FirstPlayWordTweenScale plays from scale one to this.
        wordLeft.from = new Vector3(1f, 1f, 1f);
        wordLeft.to = new Vector3(0.6f, 1.3f, 1f);
        wordRight.from = new Vector3(1f, 1f, 1f);
        wordRight.to = new Vector3(0.6f, 1.3f, 1f);
        if (wordLeft2)
        {
            wordLeft2.from = new Vector3(1f, 1f, 1f);
            wordLeft2.to = new Vector3(0.6f, 1.3f, 1f);
        }
        if (wordRight2)
        {
            wordRight2.from = new Vector3(1f, 1f, 1f);
            wordRight2.to = new Vector3(0.6f, 1.3f, 1f);
        }
        // Each lookup runs whatever the current scene is, so rows from other modes may be loaded
        // too. Each field is assigned only when its key exists.
        if (TableManager.Instance.TablePVEStage.Contains(DataManager.Instance.sData_Pve.CurrentStageId))
        {
            tableData_Pve = TableManager.Instance.TablePVEStage.GetElement(DataManager.Instance.sData_Pve.CurrentStageId);
        }
        if (TableManager.Instance.TableHeroOfRoad_Content.Contains(QHUICtr_HeroOfRoad.Instance.curChapterChildId))
        {
            tableData_HeroOfRoad = TableManager.Instance.TableHeroOfRoad_Content.GetElement(QHUICtr_HeroOfRoad.Instance.curChapterChildId);
        }
        // The cave's reply has already moved curLayer on to the next wave, so the wave won is curLayer - 1.
        if (TableManager.Instance.TableMysteryCavernStage.Contains(DataManager.Instance.data_MysteriousCave.curLayer - 1))
        {
            tableData_MysteriousCave = TableManager.Instance.TableMysteryCavernStage.GetElement(DataManager.Instance.data_MysteriousCave.curLayer - 1);
        }
        else
        {
            // A negative layer, where the row lookup for curLayer - 1 fails, switches the title
            // words to the other pair of sprites.
            if (DataManager.Instance.data_MysteriousCave.curLayer < 0)
            {
                wordLeft.gameObject.GetComponent<UISprite>().spriteName = "image_PVE_24";
                wordRight.gameObject.GetComponent<UISprite>().spriteName = "image_PVE_25";
            }
            // When there is no row for the wave won, it falls back to the row keyed by the table's
            // own count.
            tableData_MysteriousCave = TableManager.Instance.TableMysteryCavernStage.GetElement(TableManager.Instance.TableMysteryCavernStage.Count());
        }
        // Stopping all coroutines first keeps a chain left over from an earlier showing from
        // running alongside the new one.
        StopAllCoroutines();
        StartCoroutine(BeginPlayWordEffect());
    }

    /// <summary>
    /// First step of the title animation. It plays the slide-in of every word and waits for the
    /// left word's position-tween duration, so all words are expected to share that timing.
    /// </summary>
    private IEnumerator BeginPlayWordEffect()
    {
        wordLeft.gameObject.GetComponent<TweenPosition>().Play(true);
        wordRight.gameObject.GetComponent<TweenPosition>().Play(true);
        if (wordLeft2)
        {
            wordLeft2.gameObject.GetComponent<TweenPosition>().Play(true);
        }
        if (wordRight2)
        {
            wordRight2.gameObject.GetComponent<TweenPosition>().Play(true);
        }
        yield return new WaitForSeconds(wordLeft.gameObject.GetComponent<TweenPosition>().duration);
        OnWordTweenPosEnd();
    }

    /// <summary>
    /// Turns on the back light once the words have arrived, then starts the three scale steps.
    /// </summary>
    private void OnWordTweenPosEnd()
    {
        backLight.SetActive(true);
        StartCoroutine(FirstPlayWordTweenScale());
    }

    /// <summary>
    /// First bounce: the factor is reset to zero so that each word plays its whole tween again from
    /// scale one to the tall, narrow shape set in OnEnable.
    /// </summary>
    private IEnumerator FirstPlayWordTweenScale()
    {
        wordLeft.tweenFactor = 0f;
        wordRight.tweenFactor = 0f;
        wordLeft.Play(true);
        wordRight.Play(true);
        if (wordLeft2)
        {
            wordLeft2.tweenFactor = 0f;
            wordLeft2.Play(true);
        }
        if (wordRight2)
        {
            wordRight2.tweenFactor = 0f;
            wordRight2.Play(true);
        }
        yield return new WaitForSeconds(wordLeft.duration);
        OnFirstPlayWordTweenScaleEnd();
    }

    /// <summary>
    /// Retargets the second bounce to a wide, flat shape (x 1.3, y 0.6), starting from the current
    /// scale. The secondary words copy the primary words' scale, so both pairs move from the same
    /// shape.
    /// </summary>
    public void OnFirstPlayWordTweenScaleEnd()
    {
        wordLeft.from = wordLeft.transform.localScale;
        wordLeft.to = new Vector3(1.3f, 0.6f, 1f);
        wordRight.from = wordRight.transform.localScale;
        wordRight.to = new Vector3(1.3f, 0.6f, 1f);
        if (wordLeft2)
        {
            wordLeft2.from = wordLeft.transform.localScale;
            wordLeft2.to = new Vector3(1.3f, 0.6f, 1f);
        }
        if (wordRight2)
        {
            wordRight2.from = wordRight.transform.localScale;
            wordRight2.to = new Vector3(1.3f, 0.6f, 1f);
        }
        StartCoroutine(SecondPlayWordTweenScale());
    }

    /// <summary>
    /// Plays the second bounce, waits for the left word's duration, then goes on to the settling
    /// step.
    /// </summary>
    public IEnumerator SecondPlayWordTweenScale()
    {
        wordLeft.tweenFactor = 0f;
        wordRight.tweenFactor = 0f;
        wordLeft.Play(true);
        wordRight.Play(true);
        if (wordLeft2)
        {
            wordLeft2.tweenFactor = 0f;
            wordLeft2.Play(true);
        }
        if (wordRight2)
        {
            wordRight2.tweenFactor = 0f;
            wordRight2.Play(true);
        }
        yield return new WaitForSeconds(wordLeft.duration);
        OnSecondPlayWordTweenScaleEnd();
    }

    /// <summary>
    /// Retargets every word from its current scale back to scale one for the last settling tween.
    /// </summary>
    public void OnSecondPlayWordTweenScaleEnd()
    {
        wordLeft.from = wordLeft.transform.localScale;
        wordLeft.to = Vector3.one;
        wordRight.from = wordRight.transform.localScale;
        wordRight.to = Vector3.one;
        if (wordLeft2)
        {
            wordLeft2.from = wordLeft.transform.localScale;
            wordLeft2.to = Vector3.one;
        }
        if (wordRight2)
        {
            wordRight2.from = wordRight.transform.localScale;
            wordRight2.to = Vector3.one;
        }
        StartCoroutine(ThirdPlayWordTweenScale());
    }

    /// <summary>
    /// Plays the settle back to scale one, and once it ends the star reveal starts.
    /// </summary>
    private IEnumerator ThirdPlayWordTweenScale()
    {
        wordLeft.tweenFactor = 0f;
        wordRight.tweenFactor = 0f;
        wordLeft.Play(true);
        wordRight.Play(true);
        if (wordLeft2)
        {
            wordLeft2.tweenFactor = 0f;
            wordLeft2.Play(true);
        }
        if (wordRight2)
        {
            wordRight2.tweenFactor = 0f;
            wordRight2.Play(true);
        }
        yield return new WaitForSeconds(wordLeft.duration);
        OnThirdPlayWordTweenScaleEnd();
    }

    private void OnThirdPlayWordTweenScaleEnd()
    {
        RefreshStarLevel();
    }

    /// <summary>
    /// Picks the star count from the state of the current mode. Only the league boss goes straight
    /// to RefreshGain without stars. Scenes not named here keep the old starLevel. For example, a
    /// PvE win reporting 0 stars is shown with three.
    /// </summary>
    public void RefreshStarLevel()
    {
        if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE)
        {
            starLevel = DataManager.Instance.sData_Pve.PveSuccessStarLevel;
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE_PVP)
        {
            starLevel = QHUICtr_Pvp.Instance.StarCount;
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.HERO_ROAD)
        {
            starLevel = QHUICtr_HeroOfRoad.Instance.StarCount;
        }
        else if (SceneManager.Instance.currentScene != SCENETYPE.MYSTERIOUSCAVE)
        {
            if (SceneManager.Instance.currentScene == SCENETYPE.LEAGUEBOSS)
            {
                RefreshGain();
                return;
            }
        }
        else
        {
            starLevel = DataManager.Instance.data_MysteriousCave.StartCount;
        }
        if (starLevel <= 0)
        {
            starLevel = 3;
        }
        StartCoroutine(PlayStarEffect(starLevel));
    }

    /// <summary>
    /// Turns on one star every 0.3 seconds, so three stars take about 0.9 seconds before the gains
    /// are filled in.
    /// </summary>
    private IEnumerator PlayStarEffect(int star)
    {
        for (int i = 0; i < star; i++)
        {
            starList[i].gameObject.SetActive(true);
            yield return new WaitForSeconds(0.3f);
        }
        RefreshGain();
    }

    private void OnStarTweenEnd()
    {
        PlayStarSound();
        CameraEffectManager.Instance.Shake(1f, new Vector3(30f, 30f, 0f));
    }

    /// <summary>
    /// Fills the reward rows for the mode. The label indices follow ResourceEnum: 0 experience, 1
    /// money, 2 exploit, 3 PvP points. Each row is shown by turning on the label's parent. The
    /// hero-road branch has no null check on its row, unlike the PvE and cave branches.
    /// </summary>
    public void RefreshGain()
    {
        if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE && tableData_Pve != null)
        {
            labelResourceList[0].transform.parent.gameObject.SetActive(true);
            labelResourceList[0].text = tableData_Pve.SucExp.ToString();
            labelResourceList[2].transform.parent.gameObject.SetActive(true);
            labelResourceList[2].text = tableData_Pve.SucFeap.ToString();
            labelResourceList[1].transform.parent.gameObject.SetActive(true);
            labelResourceList[1].text = tableData_Pve.SucMoney.ToString();
        }
        if (SceneManager.Instance.currentScene == SCENETYPE.HERO_ROAD)
        {
            labelResourceList[0].transform.parent.gameObject.SetActive(true);
            labelResourceList[0].text = tableData_HeroOfRoad.Exp.ToString();
        }
        if (SceneManager.Instance.currentScene == SCENETYPE.MYSTERIOUSCAVE && tableData_MysteriousCave != null)
        {
            labelResourceList[1].transform.parent.gameObject.SetActive(true);
            labelResourceList[1].text = tableData_MysteriousCave.SucMoney.ToString();
        }
        // The PvP reward row is shown only when the reward's first field equals this value, and it
        // displays the second field.
        if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE_PVP && DataManager.Instance.data_Pvp.pvpReward.field1 == 101)
        {
            labelResourceList[3].transform.parent.gameObject.SetActive(true);
            labelResourceList[3].text = DataManager.Instance.data_Pvp.pvpReward.field2.ToString();
        }
        if (SceneManager.Instance.currentScene == SCENETYPE.LEAGUEBOSS)
        {
            bossDamageMoney.text = "+" + DataManager.Instance.data_League.boss.damageMoney;
            bossRewardObject.SetActive(true);
        }
        // The grid is laid out again after the rows are turned on, so hidden rows take no space;
        // then the hero step starts.
        mResourceGrid.SetPosition();
        gainContainer.SetActive(true);
        StartCoroutine(RefreshHero());
    }

    /// <summary>
    /// Fills the hero slots from the old on-battle list and skips story heroes, so that count packs
    /// the shown heroes into slots 0, 1, 2 and so on. A hero whose GetMaxExp returns -1 gets a full
    /// bar and no experience row. In PvE the stage's hero experience is spread across levels, and
    /// the result goes to the progress tween.
    /// </summary>
    public IEnumerator RefreshHero()
    {
        yield return new WaitForSeconds(0.3f);
        int count = 0;
        QHList<SData_Hero> heroList = DataManager.Instance.onBattleHeroOldList;
        // The level cap comes from the player's level row, and it stops the simulated level-ups
        // below.
        int maxLevel = TableManager.Instance.TableHeroLevelLimit.GetElement(DataManager.Instance.data_player.level).HeroMaxLevel;
        for (int i = 0; i < heroList.Count; i++)
        {
            SData_Hero hero = heroList[i];
            if (hero.isStoryHero)
            {
                continue;
            }
            heroHeadList[count].GetComponent<QHUI_HeroHead>().SetData(hero);
            int maxExp = hero.GetMaxExp();
            if (maxExp == -1)
            {
                sliderList[count].value = 1f;
                count++;
                continue;
            }
            // The starting bar shows the current fill. For example, 40 experience out of 100 gives
            // 0.4.
            sliderList[count].value = (float)hero.exp / (float)maxExp;
            int increaseExp = 0;
            if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE && tableData_Pve != null)
            {
                increaseExp = tableData_Pve.SucHeroExp;
                labelHeroGetExpList[count].text = "EXP+" + increaseExp.ToString();
                float increaseValue = 0f;
                int increaseLevel = 0;
                // If the gain fits in this level, the bar simply ends higher. With max 100, exp 40
                // and a gain of 30, it ends at 0.7 with no level-up. With a gain of 80, the else
                // branch leaves 20 to carry over and one level gained. An exact fit of 60 leaves 0
                // with one level, the loop is skipped, and the bar ends at 0.
                if (maxExp - hero.exp > increaseExp)
                {
                    increaseValue = ((float)increaseExp + (float)hero.exp) / (float)maxExp;
                    increaseExp = 0;
                    increaseLevel = 0;
                }
                else
                {
                    increaseExp -= maxExp - hero.exp;
                    increaseLevel = 1;
                }
                // Uses up the carried experience level by level from the experience table. Suppose
                // the next level needs 200 and 20 is left: the bar ends at 0.1. Going past
                // maxLevel, or finding no table row, stops the loop with a full bar, and past the
                // cap one level is taken back off.
                while (increaseExp != 0)
                {
                    QH_Data_HeroExp expData = TableManager.Instance.TableHeroExp.GetElement(hero.level + increaseLevel);
                    if (hero.level + increaseLevel > maxLevel)
                    {
                        increaseLevel--;
                        increaseValue = 1f;
                        break;
                    }
                    if (expData == null)
                    {
                        increaseValue = 1f;
                        break;
                    }
                    maxExp = expData.Exp;
                    if (increaseExp >= maxExp)
                    {
                        increaseExp -= maxExp;
                        increaseLevel++;
                    }
                    else
                    {
                        increaseValue = (float)increaseExp / (float)maxExp;
                        break;
                    }
                    // If the experience runs out exactly on a level beyond the cap, the last
                    // level-up is taken back and the bar is shown full.
                    if (increaseExp == 0 && hero.level + increaseLevel > maxLevel)
                    {
                        increaseLevel--;
                        increaseValue = 1f;
                        break;
                    }
                }
                // Passes the number of level-ups and the final fill to the slot's bar tween. Each
                // level reached calls onExpFull and the end calls OnExpEnd, both with the slot
                // index.
                tweenList[count].Tween(0.8f, increaseLevel, increaseValue, 0.5f);
                tweenList[count].SetTweenNextDele(new QH_TweenProgressBarEx.onTweenNext(onExpFull), count);
                tweenList[count].SetTweenEndDele(new QH_TweenProgressBarEx.onTweenNext(OnExpEnd), count);
            }
            else if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE_PVP || SceneManager.Instance.currentScene == SCENETYPE.POST_WAR)
            {
                increaseExp = 0;
                labelHeroGetExpList[count].text = "EXP+" + increaseExp.ToString();
            }
            else if (SceneManager.Instance.currentScene == SCENETYPE.HERO_ROAD || SceneManager.Instance.currentScene == SCENETYPE.TOWER || SceneManager.Instance.currentScene == SCENETYPE.MYSTERIOUSCAVE)
            {
                increaseExp = 0;
                labelHeroGetExpList[count].text = "EXP+" + increaseExp.ToString();
            }
            if (SceneManager.Instance.currentScene == SCENETYPE.HERO_ROAD)
            {
                RefreshHeroRecommend();
            }
            count++;
        }
        // Reveals the filled slots 0.2 seconds apart. In the league boss scene the experience
        // labels and bars stay hidden.
        for (int j = 0; j < count; j++)
        {
            yield return new WaitForSeconds(0.2f);
            heroHeadList[j].gameObject.GetComponent<TweenScale>().Play(true);
            heroHeadList[j].SetActive(true);
            if (SceneManager.Instance.currentScene != SCENETYPE.LEAGUEBOSS)
            {
                labelHeroGetExpList[j].gameObject.SetActive(true);
                sliderList[j].gameObject.SetActive(true);
            }
        }
        // The PvP and post-war scenes go on to the rank display, and every other scene goes on to
        // the item drops.
        if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE_PVP)
        {
            StartCoroutine(RefreshPvpRank());
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.POST_WAR)
        {
            StartCoroutine(RefreshPvpRank());
        }
        else
        {
            RefreshItem();
        }
    }

    /// <summary>
    /// Builds the drop list for the mode and fills the pooled item cells. Post-war shows only the
    /// continue button and hero road has its own builder, so each of these returns early. An empty
    /// drop list leaves count at zero, so every pooled cell is hidden.
    /// </summary>
    public void RefreshItem()
    {
        if (SceneManager.Instance.currentScene == SCENETYPE.POST_WAR)
        {
            buttonContinue.SetActive(true);
            UIEffect(buttonContinue);
            return;
        }
        if (SceneManager.Instance.currentScene == SCENETYPE.HERO_ROAD)
        {
            RefreshHeroRoadItem();
            return;
        }
        QHList<Int2> dropItemList = new QHList<Int2>();
        if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE)
        {
            // Only the first PvE reward entry is read, and each id and count pair becomes one
            // drop.
            if (DataManager.Instance.sData_Pve.PveRewards.Count > 0 && DataManager.Instance.sData_Pve.PveRewards[0] != null)
            {
                List<SData_Pve_IdAndCount> lis = DataManager.Instance.sData_Pve.PveRewards[0].IdAndCountLis;
                for (int j = 0; j < lis.Count; j++)
                {
                    dropItemList.Add(new Int2(lis[j].ItemId, lis[j].Count));
                }
            }
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.MYSTERIOUSCAVE)
        {
            for (int k = 0; k < tableData_MysteriousCave.DropItem.Count; k++)
            {
                Int2 item = tableData_MysteriousCave.DropItem[k];
                dropItemList.Add(item);
            }
        }
        int count = 0;
        if (dropItemList.Count > 0)
        {
            // For each equipment slot from 1 to 6 this keeps the lowest quality worn by any battle
            // hero, with -1 when a hero has nothing there or the item is not found. For example,
            // qualities 3 and 5 in slot 2 give 3, and a dropped slot-2 item of quality 4 is then
            // marked.
            QHDictionary<int, int> effect_dic = new QHDictionary<int, int>();
            for (int l = 0; l < DataManager.Instance.onBattleHeroOldList.Count; l++)
            {
                SData_Hero hero = DataManager.Instance.onBattleHeroOldList[l];
                for (int m = 1; m < 7; m++)
                {
                    int equipType = m;
                    int v = -1;
                    if (hero.equipList.ContainsKey(m))
                    {
                        int id = hero.equipList[m];
                        SpecialItem specialItem = DataManager.Instance.data_itemBag.GetSpecialItem(id);
                        if (specialItem != null)
                        {
                            v = specialItem.Quality;
                        }
                    }
                    if (effect_dic.ContainsKey(equipType))
                    {
                        if (v < effect_dic[equipType])
                        {
                            effect_dic[equipType] = v;
                        }
                    }
                    else
                    {
                        effect_dic.Add(equipType, v);
                    }
                }
            }
            // The old cells are destroyed and the pool is emptied before refilling, so GetItemObj
            // creates every cell again from itemCopy.
            for (int n = 0; n < itemList.Count; n++)
            {
                if (itemList[n] != null)
                {
                    UnityEngine.Object.DestroyImmediate(itemList[n].gameObject);
                }
            }
            itemList.Clear();
            for (int num = 0; num < dropItemList.Count; num++)
            {
                ItemBase item2 = new ItemBase();
                item2.SetData(dropItemList[num].field1);
                // Antiques and equipment get one simple cell per unit, so a count of 3 makes three
                // cells. A marker is set when the item beats the weakest worn quality for its
                // slot, or when its slot is not 1 to 6. Other items get one cell carrying the
                // count as size.
                if (item2.mTableType == ITEM_TABLE_TYPE.ANTIQUE || item2.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
                {
                    int size = dropItemList[num].field2;
                    for (int num2 = 0; num2 < size; num2++)
                    {
                        GameObject obj2 = GetItemObj(count);
                        count++;
                        obj2.GetComponent<QHUI_Item>().SetData(item2, ItemUI_Type.Type_Simple);
                        obj2.GetComponent<QHUI_Item>().SetEvent(base.gameObject, "OnClickItem", obj2);
                        if (effect_dic.ContainsKey(item2.equipType))
                        {
                            if (item2.Quality > effect_dic[item2.equipType])
                            {
                                obj2.GetComponent<QHUI_Item>().SetPoint(true);
                            }
                        }
                        else
                        {
                            obj2.GetComponent<QHUI_Item>().SetPoint(true);
                        }
                    }
                }
                else
                {
                    item2.size = dropItemList[num].field2;
                    GameObject obj3 = GetItemObj(count);
                    count++;
                    obj3.GetComponent<QHUI_Item>().SetData(item2);
                    obj3.GetComponent<QHUI_Item>().SetEvent(base.gameObject, "OnClickItem", obj3);
                }
            }
        }
        // Hides pooled cells left over beyond this drop count, then lays out the grid and starts
        // the pop-in.
        for (int i = count; i < itemList.Count; i++)
        {
            itemList[i].SetActive(false);
        }
        mGrid.SetPosition();
        StartCoroutine(PushItemList());
    }

    /// <summary>
    /// Marks a head as recommended when the chapter's country value equals the hero's nationality
    /// plus one. Heads are indexed by position in the full hero list, and story heroes are not
    /// skipped here.
    /// </summary>
    private void RefreshHeroRecommend()
    {
        QHList<SData_Hero> heroList = DataManager.Instance.onBattleHeroOldList;
        for (int i = 0; i < heroList.Count; i++)
        {
            if ((int)DataManager.Instance.data_HeroOfRoad.chapterInfoDics[QHUI_Pve_SelectHero.MYfunID].country == heroList[i].tableData.Nationality + 1)
            {
                heroHeadList[i].GetComponent<QHUI_HeroHead>().setHeroIsRecommend(true);
            }
            else
            {
                heroHeadList[i].GetComponent<QHUI_HeroHead>().setHeroIsRecommend(false);
            }
        }
    }

    /// <summary>
    /// Hero-road version of the drop builder. It reads the server drop list, sets each cell's
    /// premium flag from isExtra, and expands antiques and equipment into one cell per unit. With
    /// no drops the pool is left empty and only the pop-in coroutine runs.
    /// </summary>
    private void RefreshHeroRoadItem()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i] != null)
            {
                UnityEngine.Object.DestroyImmediate(itemList[i].gameObject);
            }
        }
        itemList.Clear();
        if (DataManager.Instance.data_HeroOfRoad.dropRewardsList != null && DataManager.Instance.data_HeroOfRoad.dropRewardsList.Count > 0)
        {
            List<soldaNia.mProject.gameServer.protos.Sm_HeroOfRoad_GiveGoods> dropItemList = DataManager.Instance.data_HeroOfRoad.dropRewardsList;
            int count = 0;
            for (int j = 0; j < dropItemList.Count; j++)
            {
                ItemBase item = new ItemBase();
                item.SetData(dropItemList[j].goodsId);
                if (item.mTableType == ITEM_TABLE_TYPE.ANTIQUE || item.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
                {
                    int size = dropItemList[j].goodsCount;
                    for (int m = 0; m < size; m++)
                    {
                        GameObject obj2 = GetItemObj(count);
                        count++;
                        obj2.GetComponent<QHUI_Item>().SetData(item, ItemUI_Type.Type_Simple);
                        obj2.GetComponent<QHUI_Item>().SetEvent(base.gameObject, "OnClickItem", obj2);
                        obj2.GetComponent<QHUI_Item>().SetPremiums(dropItemList[j].isExtra);
                    }
                }
                else
                {
                    item.size = dropItemList[j].goodsCount;
                    GameObject obj3 = GetItemObj(count);
                    count++;
                    obj3.GetComponent<QHUI_Item>().SetData(item);
                    obj3.GetComponent<QHUI_Item>().SetEvent(base.gameObject, "OnClickItem", obj3);
                    obj3.GetComponent<QHUI_Item>().SetPremiums(dropItemList[j].isExtra);
                }
            }
            for (int i = count; i < itemList.Count; i++)
            {
                itemList[i].SetActive(false);
            }
            mGrid.SetPosition();
        }
        StartCoroutine(PushItemList());
    }

    /// <summary>
    /// Pops in every pooled cell 0.5 seconds apart after a first 0.5-second wait, then shows the
    /// end buttons. In the cave the exit button replaces continue. Elsewhere the continue button
    /// gets the UIEffect pop.
    /// </summary>
    private IEnumerator PushItemList()
    {
        yield return new WaitForSeconds(0.5f);
        int count = 0;
        while (count < itemList.Count)
        {
            if (itemList[count] != null)
            {
                itemList[count].GetComponent<TweenScale>().Play(true);
            }
            count++;
            yield return new WaitForSeconds(0.5f);
        }
        if (SceneManager.Instance.currentScene == SCENETYPE.MYSTERIOUSCAVE)
        {
            exitBtn.gameObject.SetActive(true);
            buttonContinue.SetActive(false);
            // On a cave success, a negative layer hides the next-wave button and the floor label.
            // The floor text shows curLayer - 1, because curLayer already points at the next wave.
            // On a failure a description and a prompt are shown instead.
            if (DataManager.Instance.data_MysteriousCave.isSuccess)
            {
                if (DataManager.Instance.data_MysteriousCave.curLayer < 0)
                {
                    nextLevelBtn.gameObject.SetActive(false);
                    curLayer.gameObject.SetActive(false);
                }
                else
                {
                    nextLevelBtn.gameObject.SetActive(true);
                    curLayer.gameObject.SetActive(true);
                }
                clearDes.gameObject.SetActive(false);
                curLayer.text = string.Format(LanguageManager.GetValue("MysteryCave.NowFloor"), DataManager.Instance.data_MysteriousCave.curLayer - 1);
            }
            else
            {
                curLayer.gameObject.SetActive(false);
                nextLevelBtn.gameObject.SetActive(false);
                clearDes.gameObject.SetActive(true);
                clearDes.text = LanguageManager.GetValue("MysteryCave.NoRechTarget");
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("MysteryCave.WinCondition_NotMet"));
            }
            yield break;
        }
        curLayer.gameObject.SetActive(false);
        nextLevelBtn.gameObject.SetActive(false);
        exitBtn.gameObject.SetActive(false);
        buttonContinue.SetActive(true);
        UIEffect(buttonContinue);
    }

    /// <summary>
    /// Replaces any TweenScale with a 0.3-second ease-in pop from 0.1 to full size. OnTweenFinish
    /// is queued with the object as its parameter.
    /// </summary>
    private void UIEffect(GameObject obj)
    {
        if (obj != null)
        {
            if (obj.GetComponent<TweenScale>())
            {
                UnityEngine.Object.Destroy(obj.GetComponent<TweenScale>());
            }
            TweenScale tween = UITweener.Begin<TweenScale>(obj, 0.3f);
            tween.from = new Vector3(0.1f, 0.1f, 0.1f);
            tween.to = Vector3.one;
            tween.method = UITweener.Method.EaseIn;
            tween.PlayForward();
            EventDelegate del = new EventDelegate(this, "OnTweenFinish");
            del.parameters[0] = new EventDelegate.Parameter(obj);
            obj.GetComponent<TweenScale>().onFinished.Add(del);
        }
    }

    /// <summary>
    /// Swaps the finished pop tween for a fresh UIButtonScale (hover 1.2, pressed 1.1). Because it
    /// is added only after the pop ends, the hover and press scaling does not run while the button
    /// is still growing.
    /// </summary>
    public void OnTweenFinish(GameObject obj)
    {
        if (obj != null)
        {
            if (obj.GetComponent<TweenScale>())
            {
                UnityEngine.Object.Destroy(obj.GetComponent<TweenScale>());
            }
            if (obj.GetComponent<UIButtonScale>())
            {
                UnityEngine.Object.Destroy(obj.GetComponent<UIButtonScale>());
            }
            UIButtonScale button = obj.AddComponent<UIButtonScale>();
            button.hover = new Vector3(1.2f, 1.2f, 1.2f);
            button.pressed = new Vector3(1.1f, 1.1f, 1.1f);
        }
    }

    /// <summary>
    /// Called by a slot's bar tween each time it passes a level. It raises the level on the head's
    /// hero data and shows it, then attaches a level-up effect under the head. That effect sits 105
    /// units below the head, is turned -90 degrees on x, and is removed after 5 seconds.
    /// </summary>
    public void onExpFull(object arg)
    {
        int index = (int)arg;
        GameObject heroHeadItem = heroHeadList[index];
        QHUI_HeroHead headItem = heroHeadItem.GetComponent<QHUI_HeroHead>();
        SData_Hero heroData = headItem.sHeroData;
        heroData.level++;
        headItem.SetData(heroData);
        heroHeadItem = UnityEngine.Object.Instantiate(levelUpEffect) as GameObject;
        heroHeadItem.GetComponent<ParticleRendererEX>().m_target = headItem.spriteHead;
        Common.AddChildToGameObject(headItem.gameObject, heroHeadItem);
        heroHeadItem.AddComponent<AutoDestroyObject>().Initialize(5f);
        heroHeadItem.transform.localPosition = new Vector3(0f, -105f, 0f);
        heroHeadItem.transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
        heroHeadItem.SetActive(true);
        spriteLevelUp[index].SetActive(true);
    }

    /// <summary>
    /// Shows the max-level marker only when the bar ends exactly full, which happens when the level
    /// cap was reached or no further experience row exists.
    /// </summary>
    public void OnExpEnd(object arg)
    {
        int index = (int)arg;
        if (tweenList[index].mBar.value == 1f)
        {
            levelMax[index].SetActive(true);
        }
    }

    public void RefrshLabel()
    {
        labelLevel.text = "LV." + DataManager.Instance.data_player.level;
    }

    /// <summary>
    /// After 0.5 seconds it shows the rank area and grows the hint from zero scale with a
    /// 0.2-second delay. callWhenFinished names the method on this object to run once it ends. A
    /// PvP win with no rank gain skips the roll and shows continue at once.
    /// </summary>
    private IEnumerator RefreshPvpRank()
    {
        yield return new WaitForSeconds(0.5f);
        rankContainer.SetActive(true);
        pvpRankHint.transform.localScale = Vector3.zero;
        if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE_PVP)
        {
            preLabel.text = LanguageManager.GetValue("PVP.Ranking_Prompt");
            postLabel.text = LanguageManager.GetValue("PVP.Ranking_Name");
            if (DataManager.Instance.data_Pvp.rankUpCount > 0)
            {
                TweenScale tween = TweenScale.Begin(pvpRankHint, 0.5f, Vector3.one);
                tween.delay = 0.2f;
                tween.eventReceiver = base.gameObject;
                tween.callWhenFinished = "PlayNumberRoll";
            }
            else
            {
                buttonContinue.SetActive(true);
                UIEffect(buttonContinue);
            }
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.POST_WAR)
        {
            preLabel.text = string.Format("主公积分：");
            TweenScale tween2 = TweenScale.Begin(pvpRankHint, 0.5f, Vector3.one);
            tween2.delay = 0.2f;
            tween2.eventReceiver = base.gameObject;
            tween2.callWhenFinished = "PlayNumberRollOfficer";
        }
    }

    /// <summary>
    /// Rolls the PvP rank number through the Common coroutine host rather than this component.
    /// </summary>
    private void PlayNumberRoll()
    {
        int rank = DataManager.Instance.data_Pvp.rankUpCount;
        Common.StartCoroutine(NumberRoll(rank));
    }

    /// <summary>
    /// Gathers the officer score, its change and the win count for the post-war label.
    /// </summary>
    private void PlayNumberRollOfficer()
    {
        int num = DataManager.Instance.data_MilitaryRank.myInfo.score;
        int num2 = DataManager.Instance.data_MilitaryRank.changeScore;
        int num3 = DataManager.Instance.data_MilitaryRank.myInfo.winTimes;
        Common.StartCoroutine(NumberRollOfficer(num, num2, num3));
    }

    /// <summary>
    /// Every 0.05 seconds, for about one second, this raises the shown previous rank by rankUpCount
    /// / 20 in integer division and clamps it at the current rank. For example, a gain of 100 moves
    /// 5 per tick. The stored selfPreRank in the data manager is changed in place.
    /// </summary>
    private IEnumerator NumberRoll(int rank)
    {
        float tick = 0f;
        while (tick <= 1f)
        {
            DataManager.Instance.data_Pvp.rankChangeInfo.selfPreRank += DataManager.Instance.data_Pvp.rankUpCount / 20;
            if (DataManager.Instance.data_Pvp.rankChangeInfo.selfPreRank >= DataManager.Instance.data_Pvp.rankChangeInfo.selfCurRank)
            {
                DataManager.Instance.data_Pvp.rankChangeInfo.selfPreRank = DataManager.Instance.data_Pvp.rankChangeInfo.selfCurRank;
            }
            countLabel.text = DataManager.Instance.data_Pvp.rankChangeInfo.selfPreRank.ToString();
            yield return new WaitForSeconds(0.05f);
            tick += 0.05f;
        }
        buttonContinue.SetActive(true);
        UIEffect(buttonContinue);
    }

    /// <summary>
    /// Formats the score, its change and the win count into one label, showing MAX once the win
    /// count goes over 20, then shows continue. It finishes in a single frame.
    /// </summary>
    private IEnumerator NumberRollOfficer(int rank, int num, int winTime)
    {
        string mRank = rank.ToString();
        string mNum = num.ToString();
        string mWinTime = string.Empty;
        if (winTime > 20)
        {
            mWinTime = "MAX";
        }
        else
        {
            mWinTime = winTime.ToString();
        }
        string str = string.Format("{0}(+{1})({2}连胜)", mRank, mNum, mWinTime);
        countLabel.text = str;
        buttonContinue.SetActive(true);
        UIEffect(buttonContinue);
        yield break;
    }

    /// <summary>
    /// Returns the pooled cell at this index, turned on and at zero scale so that PushItemList can
    /// pop it in, or creates one under mGrid when the pool is shorter. The final name is the index
    /// padded to two digits, for example 3 becomes 03.
    /// </summary>
    private GameObject GetItemObj(int index)
    {
        if (index < itemList.Count)
        {
            itemList[index].SetActive(true);
            itemList[index].transform.localScale = Vector3.zero;
            return itemList[index];
        }
        GameObject obj = UnityEngine.Object.Instantiate(itemCopy) as GameObject;
        obj.name = string.Format("Item{0:D4}", index);
        Common.AddChildToGameObject(mGrid.gameObject, obj);
        obj.transform.localScale = Vector3.zero;
        obj.name = index.ToString().PadLeft(2, '0');
        itemList.Add(obj);
        return obj;
    }

    /// <summary>
    /// Shows the item tip at the clicked cell's position and size.
    /// </summary>
    public void OnClickItem(GameObject obj)
    {
        ItemBase item = obj.GetComponent<QHUI_Item>().mItem;
        Common.StartCoroutine(GameCommon.PushTips(item, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }

    public void OnReturnMainScene(params object[] objs)
    {
        OpenPve();
    }

    public void OpenPve()
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.PVE, SHOW_EFFECT.NONE))
        {
            QHUI_Pve windowScript = UIManager.Instance.GetWindowScript<QHUI_Pve>(UITYPE.PVE);
            windowScript.SetData(ParamType.CurrentStage);
        }
    }

    /// <summary>
    /// The guide's auto-open state goes straight back to the city and returns early, so timeScale
    /// is not reset on that path. Each mode registers a callback for after the city scene loads,
    /// which reopens its own window. timeScale is set back to 1 on every other path.
    /// </summary>
    public void OnClickContinue()
    {
        if (NewPlayerGuideManager.Instance.mCurrentEvent == PlayerGuideType.isAutoOpenUI)
        {
            SceneManager.Instance.ChangeSceneToCityMain();
            return;
        }
        if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE)
        {
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(OnContinuePve), true);
            SceneManager.Instance.ChangeSceneToCityMain();
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.HERO_ROAD)
        {
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(QHUICtr_HeroOfRoad.Instance.OpenHeroOfRoad), true);
            SceneManager.Instance.ChangeSceneToCityMain();
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.BATTLE_PVP)
        {
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(QHUICtr_Pvp.Instance.OpenPvp), true);
            SceneManager.Instance.ChangeSceneToCityMain();
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.TOWER)
        {
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(QHUICtr_TrialTower.Instance.OpenTrialTower), true);
            SceneManager.Instance.ChangeSceneToCityMain();
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.POST_WAR)
        {
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(QHUICtr_Pvp.Instance.OpenOfficerUp), true);
            SceneManager.Instance.ChangeSceneToCityMain();
        }
        else if (SceneManager.Instance.currentScene == SCENETYPE.LEAGUEBOSS)
        {
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(OpenLeague), true);
            SceneManager.Instance.ChangeSceneToCityMain();
        }
        Time.timeScale = 1f;
    }

    public Coroutine OpenLeague(params object[] objs)
    {
        UIManager.Instance.OpenUIWindow(UITYPE.MYLEAGUE, SHOW_EFFECT.NONE);
        return null;
    }

    public Coroutine OnContinuePve(params object[] objs)
    {
        OpenPveContinue();
        return null;
    }

    /// <summary>
    /// Task stages return to the common or daily mission window. Otherwise the PvE window opens,
    /// and it is pointed at the current stage only when no new chapter was opened.
    /// </summary>
    public void OpenPveContinue()
    {
        if (QHUICtrl_Pve.Instance.paramData.instanceType == InstanceType.Task)
        {
            if (QHUICtrl_Mission.Instance.missionType == MissionType.COMMON)
            {
                UIManager.Instance.OpenUIWindow(UITYPE.MISSION_COMMON, SHOW_EFFECT.NONE);
                return;
            }
            if (QHUICtrl_Mission.Instance.missionType == MissionType.DAILY)
            {
                UIManager.Instance.OpenUIWindow(UITYPE.MISSION_DAILY, SHOW_EFFECT.NONE);
                return;
            }
        }
        if (UIManager.Instance.OpenUIWindow(UITYPE.PVE, SHOW_EFFECT.NONE))
        {
            bool havePreCaptain = DataManager.Instance.sData_Pve.OpenNewChapter;
            if (!havePreCaptain)
            {
                QHUI_Pve windowScript = UIManager.Instance.GetWindowScript<QHUI_Pve>(UITYPE.PVE);
                windowScript.SetData(ParamType.CurrentStage);
            }
        }
    }

    public Coroutine OpenPostContinue(params object[] objs)
    {
        UIManager.Instance.OpenUIWindow(UITYPE.COUNTRYBATTLE_POST, SHOW_EFFECT.NONE);
        return null;
    }

    /// <summary>
    /// Needs free bag space and a successfully opened hero-select window, then passes curLayer,
    /// which is already the next wave, as the cave layer to fight.
    /// </summary>
    private void OnNextLevelBtnClick()
    {
        if (GameCommon.IsItemBagCellEnough() && UIManager.Instance.OpenUIWindow(UITYPE.PVE_SELECTHERO, SHOW_EFFECT.NONE))
        {
            QHUI_Pve_SelectHero windowScript = UIManager.Instance.GetWindowScript<QHUI_Pve_SelectHero>(UITYPE.PVE_SELECTHERO);
            windowScript.SetMysteriousCaveData(DataManager.Instance.data_MysteriousCave.curLayer);
        }
    }

    /// <summary>
    /// Acts only in the cave scene and returns to the city, then opens the cave view from the
    /// hero-road controller.
    /// </summary>
    private void OnExitBtnClick()
    {
        if (SceneManager.Instance.currentScene == SCENETYPE.MYSTERIOUSCAVE)
        {
            NotifyManager.instance.AddNotify(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new NotifyManager.NotifyEvent(QHUICtr_HeroOfRoad.Instance.OpenHeroOfRoad_MysteriousCave), true);
            SceneManager.Instance.ChangeSceneToCityMain();
        }
    }

    private void PlayStarSound()
    {
        SoundManager.StaticPlaySE("Sound/SE/UISE_seal");
    }

    /// <summary>
    /// Names for the labelResourceList indices that RefreshGain writes.
    /// </summary>
    private enum ResourceEnum
    {
        Exp = 0,
        Money = 1,
        Exploit = 2,
        PvpPoint = 3
    }
}
