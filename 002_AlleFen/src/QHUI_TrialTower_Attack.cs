/*
 * Shows an enemy squad for a trial tower layer before a fight. SetUIData places one hero head per
 * enemy at its slot, shows each enemy's remaining HP and totals their battle values. When the bag
 * has room, the attack button opens the hero selection window and passes it the same layer and
 * enemy list.
 */
#region

using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using UnityEngine;

#endregion

public class QHUI_TrialTower_Attack : UIBase
{
	public UILabel titleTextLabel;
	public UILabel btnTextLabel;

	public UILabel battleTextLabel;
	public UILabel battleValueLabel;
	public QH_Grid grid;
    public GameObject ui_HeroHeadObj;
    public GameObject[] HeroHeadPos;

    /// <summary>
    /// Own copy of the enemy list, later handed to the hero selection window.
    /// </summary>
    private List<Sm_TrialTower_Hero> heroInfos;
    private int totalBattleValue;
    private Layer layer;

    /// <summary>
    /// Heads created by SetUIData; they are destroyed at the start of the next call so repeated
    /// calls do not pile them up.
    /// </summary>
    private List<GameObject> listObj = new List<GameObject>();

    #region UIBase callback

    public override void OnStart()
	{
        if (!isUIInitialized)
        {
            titleTextLabel.text = LanguageManager.GetValue("Campaign.GameLevel_Text_EnemySquad");
            btnTextLabel.text = LanguageManager.GetValue("Common.SelectHero_Button_Attack");
            battleTextLabel.text = LanguageManager.GetValue("Common.SelectHero_Power");
        }

		base.OnStart();
	}

    #endregion

    #region Public interface

    public void SetUIData(List<Sm_TrialTower_Hero> heroInfos, Layer layer)
    {
        this.heroInfos = new List<Sm_TrialTower_Hero>(heroInfos);
        this.layer = layer;

        totalBattleValue = 0;
        DestroyListObj();

        for (int i = 0; i < heroInfos.Count; i++)
        {
            Sm_TrialTower_Hero heroInfo = heroInfos[i];
            GameObject obj = (GameObject)Instantiate(ui_HeroHeadObj);
            listObj.Add(obj);
            Common.AddChildToGameObject(grid.gameObject, obj);

            // Each hero's idx picks its slot in HeroHeadPos, so it must fall within that array.
            obj.transform.localPosition = HeroHeadPos[heroInfo.idx].transform.localPosition;
            QHUI_HeroHead heroHead = obj.GetComponent<QHUI_HeroHead>();

            SData_Hero heroModal = new SData_Hero(heroInfo);
            heroHead.SetData(heroModal);

            // The HP percent comes from stored trial tower data for this layer's enemy team and
            // this hero id.
            float percent = DataManager.Instance.data_TrialTower.GetEnemyHeroHpPercent(layer.layerEnemyIdx, heroInfo.heroId);
            heroHead.SetHp(percent, false);

            // Total power is a plain sum, e.g. heroes of 1200 and 800 show 2000.
            totalBattleValue += heroInfo.battleValue;
        }

        battleValueLabel.text = totalBattleValue.ToString();
    }

    private void DestroyListObj()
    {
        for(int i = 0; i < listObj.Count; i++)
        {
            GameObject obj = listObj[i];
            Destroy(obj);
        }

        listObj.Clear();
    }

    #endregion

    #region button click

    public void OnClickOkBtn()
    {
        // A full bag stops here, before any window opens.
        if (!GameCommon.IsItemBagCellEnough())//进入试炼战斗要弹框，背包满的话则不进入
        {
            return;
        }

        //没打过的话出现选择选人界面
        if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_SELECTHERO, SHOW_EFFECT.NONE))
        {
            QHUI_Pve_SelectHero ui_SelectHero = UIManager.Instance.GetWindowScript<QHUI_Pve_SelectHero>(UITYPE.PVE_SELECTHERO);
            ui_SelectHero.SetData(layer, heroInfos);
        }
    }

    public void OnClickCloseBtn()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.TRIALTOWER_ATTACK);
    }

    #endregion
}
