using AlleFen.BattleAutoClient;
using UnityEngine;

/// <summary>
/// Health bar of one fighter in the battle window; it follows the fighter's hp every frame and
/// hides when the fighter dies.
/// </summary>
public class QHUI_BattleMainEX_HPItem : UIBase
{
    public UIProgressBar hpBar;
    public BattleExCharacter mHero;

    public void SetData(BattleExCharacter hero)
    {
        mHero = hero;
        Refresh();
    }

    public override void Refresh()
    {
        if (mHero == null || mHero.mCharData == null)
        {
            return;
        }
        float maxHp = mHero.mCharData.GetAttr(HERO_ATTR.MAXHP);
        hpBar.value = maxHp > 0 ? mHero.mCharData.hp / maxHp : 0f;
        if (mHero.IsDead())
        {
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        Refresh();
    }
}
