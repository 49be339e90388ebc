using AlleFen.BattleAutoClient;
using UnityEngine;

/// <summary>
/// Head icon of one own hero in the battle window, with its health and a mark once it is dead.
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
    }
}
