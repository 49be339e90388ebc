/*
 * Fills a hero's equipment and skill panel from one SData_Hero. SetData caches the hero and its
 * table row, then fills the equipment slots and the skill slots. UI equipment slot i shows the
 * hero's equipment entry keyed i+1, and OpenTips is wired to each filled slot. OnDisable drops
 * both cached references, so SetData must run again before the panel is reused.
 */
using UnityEngine;



public class QHUI_EquipContainer : UIBase
{
    public UILabel equipLabel;
    public UILabel skillLabel;
    public GameObject[] equipList ;

    public GameObject[] skillList;
	
	SData_Hero mData;
	QH_Data_HeroBase tableData;
	public void SetData(SData_Hero data)
	{
		mData = data;
		tableData = data.tableData;
		SetEquip();
		SetSkill();

        equipLabel.text = LanguageManager.GetValue("Common.Bag_SubTitle2");
        skillLabel.text = LanguageManager.GetValue("Hero.HeroCard_SubTitle2");
    }

	void SetEquip()
	{
		for(int i = 0; i < equipList.Length; i++)
		{
			QHUI_Item equip = equipList[i].GetComponent<QHUI_Item>();
			// equipList is keyed by slot number starting at 1, so UI slot 0 reads key 1. Its value
			// is in turn a key into the player's specialItemList.
			if(mData.equipList.Contains(i+1))
			{
				// An equipped key with no matching special item is treated like an empty slot: the
				// slot is cleared, its point is turned off and it is hidden.
				if(!DataManager.Instance.data_HeroInfo.specialItemList.Contains(mData.equipList[i+1]))
				{
					equip.GetComponent<QHUI_Item>().SetPoint(false);
					equip.GetComponent<QHUI_Item>().SetData (null, ItemUI_Type.Type_NoState);
					equip.gameObject.SetActive(false);
					continue ;
				}

				SpecialItem item = DataManager.Instance.data_HeroInfo.specialItemList[mData.equipList[i+1]];
				equip.SetData((ItemBase)item, ItemUI_Type.Type_NoState,item.GetEquipHeroId());
				equip.SetEvent (gameObject, "OpenTips", equip.gameObject);
				equip.SetPoint(false);
				equip.gameObject.SetActive(true);
                
			}
			else
			{
				equip.GetComponent<QHUI_Item>().SetPoint(false);
                equip.GetComponent<QHUI_Item>().SetData(null, ItemUI_Type.Type_NoState);
				equip.gameObject.SetActive(false);
			}
		}
	}
	
	void OpenTips(GameObject obj)
	{
        ItemBase item = obj.GetComponent<QHUI_Item>().mItem;
        Common.StartCoroutine(GameCommon.PushTips(item, obj.transform.position,
                                      obj.GetComponent<UIWidget>().localSize));
    }

	void SetSkill()
	{
		// Skill slot i takes the i-th id of the hero table's SkillList, together with its index,
		// so SkillList needs at least as many entries as skillList has slots.
		for(int i = 0; i < skillList.Length; i++)
		{
			QHUI_Skill skill = skillList[i].GetComponent<QHUI_Skill>();
			int skillId = tableData.SkillList[i];
			skill.SetData(mData, skillId, i);
		}
	}

	public override void OnDisable()
	{
		mData = null;
		tableData = null;
	}
}
