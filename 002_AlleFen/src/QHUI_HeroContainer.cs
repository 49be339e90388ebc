/*
 * Builds a hero head list of up to five heroes and keeps the equipment and hero-info panels in
 * step with the selected head. setData reuses the grid's existing children, fills one head for
 * each hero key in keyList order and hides leftover children. It then selects the first head.
 * Selecting a head passes that head's id, which is the hero key it was given, to both panels
 * through SetOtherData.
 */
using UnityEngine;

using System.Collections.Generic;
using AlleFen;


public class QHUI_HeroContainer : UIBase
{
    public QH_Grid grid;
    public GameObject item;

	//装备容器
	public GameObject equipContainer;

	//英雄信息容器
	public GameObject heroInfoContainer;

	List<GameObject> objList = new List<GameObject>();
	QHDictionaryEx<int,SData_Hero> heroList= new QHDictionaryEx<int,SData_Hero>();
	public void OnStart()
	{

	}
	public void setData(SData_HeroTeam data,GameObject equip,GameObject info)
	{
		equipContainer = equip;
		heroInfoContainer = info;
		heroList = data.mHasHeroList;
		List<GameObject> objlist = Common.GetCanUseItemList(grid.gameObject);
		// At most five heroes are shown, and the loop stops early once keyList runs out.
		for(int i = 0; i < 5; i ++)
		{
			if(i >=heroList.keyList.Count)
			{
				break ;
			}
			if(!heroList.ContainsKey(heroList.keyList[i]))
			{
				continue;
			}

			QHUI_HeroInfoHead head = Common.GetNewItemObj<QHUI_HeroInfoHead>(objlist,grid.gameObject,item);
			// Each name is zero-padded from the loop index (i = 3 gives "Item0003"), and
			// ResetItemSec matches heads by this name.
			head.name = string.Format("Item{0:D4}",i);
			objList.Add(head.gameObject);
			head.SetData(heroList[heroList.keyList[i]],heroList.keyList[i]);
			head.SetEvent (head.gameObject,"OnClickItem", null);

			
		}

		Common.UnActiveUnuseItem(objlist);
		// The first head added is selected by default, which also fills the equipment and info
		// panels for that hero.
		ResetItemSec(objList[0].name);
		grid.SetPosition();
	}

    /// <summary>
    /// 选择物品
    /// </summary>
    /// <param name="goodsName"></param>
    void ResetItemSec(string goodsName)
    {
        //选中
        for (int i = 0; i < objList.Count; i++)
        {
            // The first loop selects the matching head and loads its hero into the side panels.
            // The second loop deselects every other head, so exactly the heads with that name end
            // up highlighted.
            if (objList[i].name == goodsName)
            {
                QHUI_HeroInfoHead head = objList[i].GetComponent<QHUI_HeroInfoHead>();
				SetOtherData(head.id);
				head.Select();
			}
        }

        //反选
        for (int j = 0; j < objList.Count; j++)
        {
            if (objList[j].name != goodsName)
            {
				QHUI_HeroInfoHead head = objList[j].GetComponent<QHUI_HeroInfoHead>();
				head.OutSelct();
			}
        }
    }

	void SetOtherData(int id)
	{
		equipContainer.GetComponent<QHUI_EquipContainer>().SetData(heroList[id]);
		heroInfoContainer.GetComponent<QHUI_HeroInfoContainer>().SetData(heroList[id]);
	}
}
