using AlleFen.BattleAutoClient;
using UnityEngine;

/// <summary>
/// Head icon of one own hero in the battle window, with its health and a mark once it is dead. A
/// tap casts the hero's super skill in a battle the player plays; the battle guide of the hero's
/// slot starts when the skill can be cast and ends with the tap or when it no longer can.
/// </summary>
public class QHUI_BattleMainEX_HeroItem : UIBase
{
    public QHUI_HeroHead mHead;
    public UIProgressBar hpBar;
    public GameObject deadMark;

    public int mIndex;
    public BattleExCharacter mHero;
    public QH_Data_HeroBase mTableData;
    protected QHUI_BattleMainEX mMain;
    protected bool mCanSkill;

    public void Initialize(int index, BattleExCharacter hero, QHUI_BattleMainEX main)
    {
        mIndex = index;
        mHero = hero;
        mMain = main;
        mTableData = TableManager.Instance.TableHeroBase.GetElement(hero.mCharData.tableID);
        if (mHead != null)
        {
            mHead.SetData(hero.mCharData.tableID);
        }
        Refresh();
    }

    public override void Refresh()
    {
        if (mHero == null || mHero.mCharData == null)
        {
            return;
        }
        float maxHp = mHero.mCharData.GetAttr(HERO_ATTR.MAXHP);
        if (hpBar != null)
        {
            hpBar.value = maxHp > 0 ? mHero.mCharData.hp / maxHp : 0f;
        }
        if (deadMark != null)
        {
            deadMark.SetActive(mHero.IsDead());
        }
    }

    void Update()
    {
        Refresh();
        SceneAI_BattleManual battle = Battle();
        bool canSkill = battle != null && !battle.isAllFinish && battle.mMaker.GetCharacter(mHero.mCharData.charID).CanSuperSkill();
        if (canSkill != mCanSkill)
        {
            mMain.mGuide.Trigger(canSkill ? QHUI_BattleGuideEX.TriggerType.S_SKILL : QHUI_BattleGuideEX.TriggerType.S_SKILL_CLOSE, mIndex);
        }
        mCanSkill = canSkill;
    }

    public void OnClick()
    {
        SceneAI_BattleManual battle = Battle();
        if (battle != null && battle.ActSkill(mHero.mCharData.charID))
        {
            mMain.mGuide.Trigger(QHUI_BattleGuideEX.TriggerType.ClickSkillS, mIndex);
        }
    }

    protected SceneAI_BattleManual Battle()
    {
        return mHero != null && mMain != null ? mMain.mSceneAI as SceneAI_BattleManual : null;
    }
}
