using AlleFen.BattleAutoClient;
using UnityEngine;

/// <summary>
/// The battle window's bar of the player's side's skill points (CP), which super skills cost; the
/// window hands it the side's CP with SetData.
/// </summary>
public class QHUI_BattleMainEX_CpBar : MonoBehaviour
{
    public UIProgressBar bar;

    protected BattleData_SuperSkill mData;
    protected float mMax;

    public void SetData(BattleData_SuperSkill data)
    {
        mData = data;
        mMax = LocalBattleConfig.GetFloatValue("Battle.CpBarMax");
    }

    void Update()
    {
        if (mData != null && bar != null)
        {
            bar.value = mData.value / mMax;
        }
    }
}
