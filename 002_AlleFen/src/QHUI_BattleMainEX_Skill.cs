/*
 * Drives one banner at a time for its side. StartEffect fills the skill name from the skill table
 * and the hero's display name, shows the root and takes ownership of the entry's timing. Update
 * adds frame time until delayTime is reached. StopEffect hides the root and releases the entry;
 * the owner reads the entry's state to know when to drop it.
 */
using AlleFen.BattleAutoClient;
using UnityEngine;

/// <summary>
/// Skill banner of one side of the battle window. StartEffect shows a queued skill and moves it
/// from Begin to Playing; after the entry's delay it is Finished and the window drops it.
/// </summary>
public class QHUI_BattleMainEX_Skill : UIBase
{
    public class UISkillData
    {
        public enum State
        {
            Begin,
            Playing,
            Finished,
        }

        public BattleExCharacter hero;
        public int skillId;
        public float delayTime;
        public State state = State.Begin;

        public UISkillData(BattleExCharacter hero, int skillId, float delayTime)
        {
            this.hero = hero;
            this.skillId = skillId;
            this.delayTime = delayTime;
        }
    }

    public GameObject root;
    public UILabel labelSkillName;
    public UILabel labelHeroName;

    protected UISkillData mData;
    protected float mTime;

    public void StartEffect(UISkillData data)
    {
        mData = data;
        // The timer restarts for each entry, so a new StartEffect stops the timing of the previous
        // one.
        mTime = 0;
        data.state = UISkillData.State.Playing;
        QH_Data_SkillBase skill = TableManager.Instance.TableSkillBase.GetElement(data.skillId);
        if (labelSkillName != null)
        {
            // A missing skill row blanks the name instead of leaving the previous skill's text.
            labelSkillName.text = skill != null ? LanguageManager.GetValue(skill.NameKey) : string.Empty;
        }
        if (labelHeroName != null && data.hero != null && data.hero.mCharData != null)
        {
            labelHeroName.text = data.hero.mCharData.nameString;
        }
        if (root != null)
        {
            root.SetActive(true);
        }
    }

    public void StopEffect()
    {
        mData = null;
        if (root != null)
        {
            root.SetActive(false);
        }
    }

    void Update()
    {
        // Nothing is timed after StopEffect or after Finished, so the state moves to Finished at
        // most once.
        if (mData == null || mData.state != UISkillData.State.Playing)
        {
            return;
        }
        mTime += Time.deltaTime;
        // Example: delayTime 1.5 at 60 frames per second finishes on about the 90th frame; a
        // delayTime of 0 or less finishes on the first Update.
        if (mTime >= mData.delayTime)
        {
            mData.state = UISkillData.State.Finished;
        }
    }
}
