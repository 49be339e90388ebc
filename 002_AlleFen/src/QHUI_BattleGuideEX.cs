/*
 * Drives an in-battle tutorial overlay. SetData loads a chain of guide rows for one guide group
 * and resets the overlay. Trigger receives battle events that carry a hero index. On a matching
 * special-skill event, SetupGuide may pause the battle and opens a story window; its FinishStory
 * callback then shows the description, mask and touch marker over that hero's head. While a guide
 * is running (isDoing), close, death or skill-click events for the same hero end it through
 * CheckFinish, which unpauses and calls Finish once no rows remain. TriggerM separately points the
 * overlay at a speed-up or auto-battle button it is given.
 */
using System;
using UnityEngine;
using AlleFen.BattleAutoClient;
using AlleFen;

public class QHUI_BattleGuideEX : UIBase
{
    /// <summary>
    /// Widget moved over the guided target; its MaskHitCheck component, if present, is sized to
    /// that target.
    /// </summary>
    public UIWidget mMask;
    public UILabel labelDescribe;

    public Transform touchSprite;

    public UIWidget describeRoot;
    /// <summary>
    /// Battle scene AI paused while a constrained guide shows; TriggerM overwrites it with the
    /// scene AI it receives.
    /// </summary>
    public SceneAI_BattleAuto mSceneAI;

    /// <summary>
    /// Callback fired by Finish with the guide group id, then cleared.
    /// </summary>
    protected GuideEvent endEvent;
    /// <summary>
    /// Hero items indexed by a GuideData's zero-based heroIndex; the head of the matching item is
    /// where the overlay is placed.
    /// </summary>
    protected QHList<QHUI_BattleMainEX_HeroItem> itemList;
    /// <summary>
    /// Set by SetupGuide and cleared by CheckFinish or a battle-auto close; it switches Trigger
    /// between starting guides and ending the current one.
    /// </summary>
    protected bool isDoing = false;
    /// <summary>
    /// Pending guide steps; an entry leaves when its times run out or when its hero dies.
    /// </summary>
    protected QHList<GuideData> dataList = new QHList<GuideData>();
    protected GuideData currentData;
    /// <summary>
    /// Guide group id; the group's table rows are id*100+1, id*100+2 and so on.
    /// </summary>
    protected int id=-1;

    public override void OnStart()
    {
        base.OnStart();
    }

    public void SetData(int id,SceneAI_BattleAuto sceneai,QHList<QHUI_BattleMainEX_HeroItem> itemList)
    {
        mSceneAI = sceneai;
        this.id = id;
        this.itemList = itemList;
        // Rows are read upward from group*100+1, e.g. group 3 reads 301, 302, ... and stops at the
        // first id missing from the table, so a gap ends the chain.
        int dataid = (id * 100) + 1;
        dataList.Clear();
        describeRoot.gameObject.SetActive(false);
        mMask.gameObject.SetActive(false);
        touchSprite.gameObject.SetActive(false);
        while (TableManager.Instance.TableBattleGuide.Contains(dataid))
        {
            QH_Data_BattleGuide d = TableManager.Instance.TableBattleGuide.GetElement(dataid);
            int heroindex = -1;
            // A row is kept only if ConditionParam parses as an integer and Times is positive, but
            // skipped rows still advance dataid. ConditionParam is one-based, so a value of 1
            // becomes heroIndex 0.
            if (int.TryParse(d.ConditionParam, out heroindex) && d.Times > 0)
            {
                dataList.Add(new GuideData(dataid, heroindex - 1, d.Times));
            }
            dataid++;

        }
    }

    /// <summary>
    /// Each handled type expects objs[0] to be a boxed int hero index; any other payload fails the
    /// cast.
    /// </summary>
    public void Trigger(TriggerType ttype, params object[] objs)
    {
        // When idle, a special-skill event starts the first pending guide for that hero, and a
        // death drops that hero's first pending guide.
        if (!isDoing)
        {
            if (ttype == TriggerType.S_SKILL_CLOSE)
            {
                int heroid = (int)objs[0];
                CheckFinish(ttype, heroid);
            }
            else if (ttype == TriggerType.DEAD)
            {
                int heroid = (int)objs[0];
                for (int i = 0; i < dataList.Count; i++)
                {
                    if (dataList[i].heroIndex == heroid)
                    {
                        // The break stops the scan immediately, so the shifted list is not read
                        // with a stale index.
                        dataList.RemoveAt(i);
                        break;
                    }
                }
            }
            else if (ttype == TriggerType.S_SKILL)
            {
                int heroid = (int)objs[0];
                for (int i = 0; i < dataList.Count; i++)
                {
                    if (dataList[i].heroIndex == heroid)
                    {
                        // SetupGuide runs before the counter changes, so a guide with times 1 is
                        // shown once and then removed.
                        SetupGuide(dataList[i]);
                        // Counts of 999 or more are never decremented, so such a guide is not
                        // removed here and repeats on each special skill of that hero.
                        if (dataList[i].times > 0 && dataList[i].times < 999)
                        {
                            dataList[i].times--;
                        }
                        if (dataList[i].times <= 0)
                        {
                            dataList.RemoveAt(i);
                        }
                        break;
                    }
                }
            }
        }
        else
        {
            // While a guide runs, a special-skill close, a death or a special-skill click ends it,
            // but only when the hero matches the current guide.
            if (ttype == TriggerType.S_SKILL_CLOSE)
            {
                int heroid = (int)objs[0];
                CheckFinish(ttype, heroid);
            }
            else if (ttype == TriggerType.DEAD)
            {
                int heroid = (int)objs[0];
                CheckFinish(ttype, heroid);
            }
            else if (ttype == TriggerType.ClickSkillS)
            {
                int heroid = (int)objs[0];
                CheckFinish(ttype, heroid);
            }

        }
    }

    /// <summary>
    /// obj0 is the first GameObject passed, or null when none are; the start branches read its
    /// position and UIWidget size.
    /// </summary>
    public void TriggerM(TriggerType ttype, SceneAI_BattleAuto sceneai, params GameObject[] obj)
    {
        mSceneAI = sceneai;
        GameObject obj0 = null;
        if(obj != null && obj.Length > 0)
        {
            obj0 = obj[0];
        }
        // Speed-up and auto-battle guides start only when no hero guide is running; both close
        // types hide the overlay and unpause.
        if (!isDoing)
        {
            if (ttype == TriggerType.SPEEDUP)
            {
                StartGuideSpeedUp(sceneai,obj0);
            }
            else if(ttype == TriggerType.BATTLEAUTO)
            {
                SartGuideBattleAuto(sceneai,obj0);
            }
            else if(ttype == TriggerType.BATTLEAUTOCLOSE)
            {
                isDoing = false;
                describeRoot.gameObject.SetActive(false);
                mMask.gameObject.SetActive(false);
                touchSprite.gameObject.SetActive(false);
                mSceneAI.SetPause(false);

            }
            else if(ttype == TriggerType.SPEEDUPCLOSE)
            {
                isDoing = false;
                describeRoot.gameObject.SetActive(false);
                mMask.gameObject.SetActive(false);
                touchSprite.gameObject.SetActive(false);
                mSceneAI.SetPause(false);
            }
        }
        else
        {
           
            // During a hero guide, a battle-auto close still hides the overlay and clears isDoing
            // but leaves currentData set; a speed-up close is ignored.
            if(ttype == TriggerType.BATTLEAUTOCLOSE)
            {
                isDoing = false;
                describeRoot.gameObject.SetActive(false);
                mMask.gameObject.SetActive(false);
                touchSprite.gameObject.SetActive(false);
                mSceneAI.SetPause(false);
            }
            else if(ttype == TriggerType.SPEEDUPCLOSE)
            {
                
            }
        }
    }

    /// <summary>
    /// Marks the step as running before the story opens, so Trigger only accepts end events
    /// meanwhile; constrained rows keep the battle paused for the whole step.
    /// </summary>
    protected void SetupGuide(GuideData data)
    {
        isDoing = true;
        currentData = data;
        QH_Data_BattleGuide d = TableManager.Instance.TableBattleGuide.GetElement(currentData.id);
        if (d.IsConstraint)
        {
            mSceneAI.SetPause(true);
        }
        // The overlay itself appears only after the story window reports back through FinishStory.
        OpenStoryWindow(d.StoryID);
    }

    /// <summary>
    /// If the step was ended during the story, so currentData is null, this only hides the overlay
    /// and unpauses.
    /// </summary>
    protected void StartGuideContent()
    {
        if(currentData == null)
        {
            isDoing = false;
            describeRoot.gameObject.SetActive(false);
            mMask.gameObject.SetActive(false);
            touchSprite.gameObject.SetActive(false);
            mSceneAI.SetPause(false);
            
            return;
        }
        QH_Data_BattleGuide d = TableManager.Instance.TableBattleGuide.GetElement(currentData.id);
        if (labelDescribe != null)
        {
            labelDescribe.color = Color.white;
            // The label tint is white so the inline black colour tag shows as written.
            labelDescribe.text = string.Format("[000000]{0}[-]", LanguageManager.GetValue(d.GuideContentKey));
        }
        describeRoot.gameObject.SetActive(true);
        mMask.gameObject.SetActive(true);
        touchSprite.gameObject.SetActive(true);
        // Mask and touch marker are centred on the hero's head, and the hit-check area is sized to
        // the head sprite.
        mMask.transform.position = itemList[currentData.heroIndex].mHead.transform.position;
        touchSprite.transform.position = itemList[currentData.heroIndex].mHead.transform.position;
        MaskHitCheck maskhitcheck = mMask.GetComponent<MaskHitCheck>();
        if (maskhitcheck != null)
        {
            maskhitcheck.size = new Vector2(itemList[currentData.heroIndex].mHead.spriteHead.width,
                                itemList[currentData.heroIndex].mHead.spriteHead.height);
        }
    }

    /// <summary>
    /// Shows the speed-up hint and touch marker over the given button, sizing the mask hit area
    /// from its UIWidget; go must not be null.
    /// </summary>
    public void StartGuideSpeedUp(SceneAI_BattleAuto sceneai,GameObject go)
    {
        if (labelDescribe != null)
        {
            labelDescribe.color = Color.black;
            labelDescribe.text = LanguageManager.GetValue("BattleGuide.Desc06_Text");
        }
        describeRoot.gameObject.SetActive(true);
       
        touchSprite.gameObject.SetActive(true);
        mMask.transform.position = go.transform.position;
        touchSprite.transform.position = go.transform.position;
        MaskHitCheck maskhitcheck = mMask.GetComponent<MaskHitCheck>();
        if (maskhitcheck != null)
        {
            UIWidget ui = go.GetComponent<UIWidget>();
            maskhitcheck.size = new Vector2(ui.width, ui.height);
        }
    }

    /// <summary>
    /// Same steps as StartGuideSpeedUp, with the auto-battle hint text.
    /// </summary>
    public void SartGuideBattleAuto(SceneAI_BattleAuto sceneai,GameObject go)
    {
        if (labelDescribe != null)
        {
            labelDescribe.color = Color.black;
            labelDescribe.text = LanguageManager.GetValue("BattleGuide.Desc05_Text");
        }
        describeRoot.gameObject.SetActive(true);
        
        touchSprite.gameObject.SetActive(true);
        mMask.transform.position = go.transform.position;
        touchSprite.transform.position = go.transform.position;
        MaskHitCheck maskhitcheck = mMask.GetComponent<MaskHitCheck>();
        if (maskhitcheck != null)
        {
            UIWidget ui = go.GetComponent<UIWidget>();

            maskhitcheck.size = new Vector2(ui.width, ui.height);
        }
    }
    /// <summary>
    /// If the story window cannot be opened or its script is not found, FinishStory is never called
    /// and this step's overlay is not shown.
    /// </summary>
    protected void OpenStoryWindow(int storyId)
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.STORY, SHOW_EFFECT.NONE))
        {
            QHUI_Story window = UIManager.Instance.GetWindowScript<QHUI_Story>(UITYPE.STORY);
            if (window != null)
            {
                window.SetData(storyId, new QHUI_Story.StoryEvent(FinishStory));
            }

        }
    }

    /// <summary>
    /// The story id is ignored; currentData identifies the step.
    /// </summary>
    public void FinishStory(int id)
    {
        StartGuideContent();
    }

    /// <summary>
    /// Ends the current step only when the event's hero matches it, and reports the whole group
    /// finished once no pending steps remain.
    /// </summary>
    protected void CheckFinish(TriggerType type, int heroid)
    {
        if (currentData != null && currentData.heroIndex == heroid)
        {
            currentData = null;
            isDoing = false;
            describeRoot.gameObject.SetActive(false);
            mMask.gameObject.SetActive(false);
            touchSprite.gameObject.SetActive(false);
            mSceneAI.SetPause(false);
            if(dataList.Count <=0)
            {
                Finish();
            }
        }
    }

    /// <summary>
    /// Trigger handles S_SKILL, ClickSkillS, S_SKILL_CLOSE and DEAD; TriggerM handles the speed-up
    /// and battle-auto kinds.
    /// </summary>
    public enum TriggerType
    {
        S_SKILL = 0,
        N_SKILL,
        ClickSkillS,
        ClickSkillN,
        S_SKILL_CLOSE,
        N_SKILL_CLOSE,
        DEAD,
        SPEEDUP,
        SPEEDUPCLOSE,
        BATTLEAUTO,
        BATTLEAUTOCLOSE
    }

    /// <summary>
    /// endEvent is cleared after firing, so repeated calls notify at most once.
    /// </summary>
    public void Finish()
    {
        if(endEvent != null)
        {
            endEvent(id);
        }
        endEvent = null;
        isDoing = false;
    }

    /// <summary>
    /// One pending guide step: its table row id, zero-based hero index and remaining show count.
    /// </summary>
    public class GuideData
    {
        public int times = 0;
        public int id = -1;
        public int heroIndex = -1;
        public GuideData(int id,int heroIndex,int times)
        {
            this.id = id;
            this.heroIndex = heroIndex;
            this.times = times;
        }
    }

    public delegate void GuideEvent(int id);
}
