/*
 * One top-rank portrait slot filled by QHUI_Pvp_OfficerUp. SetUIData shows a name, title and head
 * sprite, and treats an empty name as an empty slot. officerId is stored only for filled slots and
 * is later read by OnAddClickRe, which opens hero selection for ids 1 and 2 and shows a prompt for
 * any other id.
 */
using soldaNia.mProject.gameServer.protos;
using UnityEngine;

public class QHUI_Pvp_PlayerOfficerItem : UIBase
{
    public UILabel labelOfficer;
    public UILabel labelPlayName;
    public UISprite spriteHead;
    public UISprite spriteLevel;
    int officerId;
    private SData_MilitaryRank sdata;
    #region function
    public override void OnStart()
    {
        base.OnStart();
    }
    public override void OnEnable()
    {
        base.OnEnable();
    }
    public override void OnDisable()
    {
        base.OnDisable();
    }
    public override void Refresh()
    {
        base.Refresh();
    }
    #endregion

    public void SetUIData(string name, int officerId, string sprite)
    {
        // Empty slot: the title is blanked and no table lookup happens. officerId is not cleared,
        // so a slot that was filled earlier keeps its old id.
        if (string.IsNullOrEmpty(name))
        {
            labelOfficer.text = string.Empty ;
            labelPlayName.text = name;
            spriteHead.spriteName = sprite;
        }
        else
        {
            this.officerId = officerId;
            
            QH_Data_CountryBattlePost post = TableManager.Instance.TableCountryBattlePost.GetElement(officerId);
            labelOfficer.text = LanguageManager.GetValue(post.PostName);
            labelPlayName.text = name;
            spriteHead.spriteName = sprite;
        }
    }

    #region UI
    public void OnMouseDown()
    {
    }
    public void OnAddClickRe(params object[] objs)
    {
        // Only ids 1 and 2 pass this check. An id of 0, or 3 and above, gets the prompt.
        if (officerId <= 2 && officerId > 0)
        {
            if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_SELECTHERO, SHOW_EFFECT.NONE) && UIManager.Instance.IsOpen(UITYPE.PVE_SELECTHERO))
            {
                QHUI_Pve_SelectHero selectHero = UIManager.Instance.GetWindowScript<QHUI_Pve_SelectHero>(UITYPE.PVE_SELECTHERO);
            }
        }
        else
        {
            string value = LanguageManager.GetValue("PVP.OfficialPost_OnlinePrompt");
            UIManager.Instance.PushPrompt(value);
        }
    }
    #endregion
}
