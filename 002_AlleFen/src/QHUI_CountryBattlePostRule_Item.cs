/*
 * One row of the post rules list: it shows the post name and description, then lays the post's
 * reward icons out in a row centred in the container. Reward entries come from a pool that grows
 * on demand, and entries not needed are hidden.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using AlleFen;

public class QHUI_CountryBattlePostRule_Item : UIBase
{
	public UILabel labelPost;
	public UILabel labelDesc;
	public GameObject resourceContainer;
	public GameObject copyResource;


	protected QHList<QHUI_CountryBattlePostRule_ResourceItem> resourceList = new QHList<QHUI_CountryBattlePostRule_ResourceItem>();

	public QHUI_CountryBattlePostRule_Item()
	{
	}
	
	// Use this for initialization
	public override void OnStart()
	{

	}

	public void SetData(QH_Data_CountryBattlePost data)
	{
		labelPost.text = LanguageManager.GetValue(data.PostName);
		// Ranked posts show their description text as is; unranked posts fill MinKillNum and
		// MaxKillNum into its placeholders.
		if(data.PostRank > 0)
		{
			labelDesc.text = LanguageManager.GetValue(data.PostDesc);
		}
		else
		{
			labelDesc.text = string.Format(LanguageManager.GetValue(data.PostDesc), data.MinKillNum, data.MaxKillNum);
		}
		int scriptIndex = 0;

        float posX = 0;
        float barWidth = 0;
		for(int i=0;i<data.ItemList.Count;i++)
		{
			QHUI_CountryBattlePostRule_ResourceItem resItem = GetScript(scriptIndex);
            resItem.SetData(data.ItemList[i]);
			// Each entry starts where the previous one ended, using the widths from GetLeagh.
			resItem.transform.localPosition = new Vector3(posX, 0, 0);

            barWidth += resItem.GetLeagh();
            posX += resItem.GetLeagh();
			scriptIndex += 1;
		}

        // Centres the row on x = 262: widths 100 and 80 give 180, so the container sits at 262 -
        // 90 = 172.
        resourceContainer.transform.localPosition = new Vector3(262 - barWidth / 2, 0, 0);

		// Entries left over from a post with more rewards are hidden.
		for(int i=scriptIndex;i<resourceList.Count;i++)
		{
			resourceList[i].gameObject.SetActive(false);
		}
	}
	
	private QHUI_CountryBattlePostRule_ResourceItem GetScript(int index)
	{
		if(resourceList.Count > index)
		{
			resourceList[index].gameObject.SetActive(true);
			return resourceList[index];
		}
		
		GameObject newSlot = Object.Instantiate(copyResource) as GameObject;
		QHUI_CountryBattlePostRule_ResourceItem script = newSlot.GetComponent<QHUI_CountryBattlePostRule_ResourceItem>();
		resourceList.Add(script);
		
		Common.AddChildToGameObject(resourceContainer, newSlot);
		return script;
	}
}
