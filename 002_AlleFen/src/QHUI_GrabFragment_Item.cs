/*
 * Shows one opponent in the grab list: name, level, total battle power summed over their heroes, a
 * hint chosen by the robot flag, and pooled hero heads. There are two actions: a ten-time sweep
 * sent straight to the server, and a single grab that opens hero selection. Both refuse when the
 * player already holds the fragment or has no attempts left, and proceed only when bag space is
 * enough.
 */
using UnityEngine;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class QHUI_GrabFragment_Item : UIBase
{
    public UILabel name;
    public UILabel lv;
    public UILabel battlePower;
    public UILabel battlePowerValue;
    public UILabel hintLabel;
    public UILabel onceGrabBtnText;
    public UILabel tenGrabBtnText;
    public QH_Grid grid;
    public GameObject headItem;


    Sm_Grab_PlayerInfo playerInfo;
    /// <summary>
    /// The fragment being robbed. Both grab actions check it against the player's holdings and send
    /// it with the request.
    /// </summary>
    int fragmentId;

    public void SetUIData(Sm_Grab_PlayerInfo data, int fragmentId)
    {
        this.playerInfo = data;
        this.fragmentId = fragmentId;
        name.text = RuntimeCommon.GetStringByBuffer(data.playerName);
        lv.text = "Lv."+ data.playerLevel.ToString(); 
        battlePower.text = LanguageManager.GetValue("Indiana_BattlePower");
        // Shows the sum of all hero battle values, e.g. heroes at 1200 and 800 show 2000.
        battlePowerValue.text = TotalBattlePowerValue(data).ToString();
        hintLabel.text = data.isRobot ? LanguageManager.GetValue("Indiana_Rob_LowProbability"):LanguageManager.GetValue("Indiana_Rob_HighProbability") ;
        tenGrabBtnText.text =  LanguageManager.GetValue("Indiana_RobTenTime");
        onceGrabBtnText.text = LanguageManager.GetValue("Indiana_GrabTxt");

        InitHeroInfos(data);
    }

    void InitHeroInfos(Sm_Grab_PlayerInfo data)  
    {
        // Reuses the grid's existing heads; any not needed for this opponent are deactivated
        // afterwards.
        List<GameObject> tempList = Common.GetCanUseItemList(grid.gameObject);
        
        for (int i = 0; i < data.heroInfo.Count; i++)
        {
            Sm_Grab_heroInfo item = data.heroInfo[i];
            QHUI_HeroHead script = Common.GetNewItemObj<QHUI_HeroHead>(tempList, grid.gameObject, headItem);
            script.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
            script.gameObject.name = string.Format("HeroItem{0:D4}", i);
            SData_Hero data_Hero = new SData_Hero(item);
            script.SetData(data_Hero); 
        }
        Common.UnActiveUnuseItem(tempList);
        grid.SetPosition();
    }

    int TotalBattlePowerValue(Sm_Grab_PlayerInfo data)  
    {
        // An opponent with no heroes gives 0.
        int totalBattleValue = 0;
        for (int i = 0; i < data.heroInfo.Count; i++)
        {
            Sm_Grab_heroInfo item = data.heroInfo[i];
            totalBattleValue += item.battleValue;
        }
        return totalBattleValue;
    }

    void OnGrabTenClick()  
    {
        // Searches every antique's fragments; holding any of fragmentId blocks the grab.
        List<AntiqueInfo> antiqueInfos = SData_FindTreasure.GetAntiqueInfos();
        for (int i = 0; i < antiqueInfos.Count; i++) 
        {
            AntiqueInfo info = antiqueInfos[i];
            for (int j = 0; j < info.antiqueFragments.Count; j++)   
            {
                ItemBase item = info.antiqueFragments[j];
                if (item.tableId == fragmentId && item.size > 0)  
                {
                    LogManager.Instance.Log("碎片数");
                    UIManager.Instance.PushPrompt(LanguageManager.GetValue("Indiana_UnableRob_Prompt"));
                    return;
                }
            }
        }
        int playerLevel = DataManager.Instance.data_player.level;
        int minRequireLevel = ConfigLoaderUtils.Parse<int,int>(TableManager.Instance.TableGrabConfig, 4); 
        int vipLevel = DataManager.Instance.data_player.vipLevel;
        int minRequireVipLevel = ConfigLoaderUtils.Parse<int,int>(TableManager.Instance.TableGrabConfig, 10); 
        // Blocks only when both values are short, so either one suffices. With a minimum level of
        // 30 and minimum VIP of 2, level 25 at VIP 3 passes.
        if (playerLevel < minRequireLevel && vipLevel < minRequireVipLevel)
        {
            LogManager.Instance.Log("VIP");
            UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Indiana_SweepRequire"), minRequireVipLevel, minRequireLevel));
            return;
        }
        // Each grab needs at least one remaining attempt in the shared treasure data.
        if (DataManager.Instance.data_FindTreasure.surplusTimes < 1)
        {
            LogManager.Instance.Log("时间");
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Indiana_NoRobChance"));
            return;
        }
        if (GameCommon.IsItemBagCellEnough())
        {
            GGameMsgProcess.Instance.RequestMopUp_FindTreasure(playerInfo.emenyId,fragmentId);
        }  
        
    }

    void OnGrabOnceClick() 
    {
        List<AntiqueInfo> antiqueInfos = SData_FindTreasure.GetAntiqueInfos();
        for (int i = 0; i < antiqueInfos.Count; i++) 
        {
            AntiqueInfo info = antiqueInfos[i];
            for (int j = 0; j < info.antiqueFragments.Count; j++)   
            {
                ItemBase item = info.antiqueFragments[j];
                if (item.tableId == fragmentId && item.size > 0)  
                {
                    UIManager.Instance.PushPrompt(LanguageManager.GetValue("Indiana_UnableRob_Prompt"));
                    return; 
                }
            }
        }
        if (DataManager.Instance.data_FindTreasure.surplusTimes < 1)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Indiana_NoRobChance"));
            return;
        }
        if (GameCommon.IsItemBagCellEnough())
        {
            // The opponent is passed to the hero selection window only when it actually opened.
            if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_SELECTHERO, SHOW_EFFECT.NONE))
            {
                QHUI_Pve_SelectHero scrip = UIManager.Instance.GetWindowScript<QHUI_Pve_SelectHero>(UITYPE.PVE_SELECTHERO);
                scrip.SetFindTreasureData(playerInfo);
            }
        }
        
    }

    
}
