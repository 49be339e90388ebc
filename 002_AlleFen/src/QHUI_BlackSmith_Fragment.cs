/*
 * Lists the equipment fragments from the bag data's item list in a pooled grid, sorted so that
 * fragments with enough pieces come first, and marks those with a point. It keeps one row selected
 * and passes its item to the forge panel. Selection is tracked by row (mSelectIndex) and by table
 * id (mItemId), and after each rebuild RefreshSelect restores it by table id first, then by row,
 * and otherwise picks row 0. Bag updates clear the highlight and rebuild the list.
 */
using UnityEngine;
using System;

public class QHUI_BlackSmith_Fragment : UIBase 
{
	public GameObject mGrid;
	public GameObject copyItem; 
	public UILabel labelNoItem;
	
	protected AlleFen.QHList<QHUI_Item> mItemList = new AlleFen.QHList<QHUI_Item>();	
	public GameObject mForgeItem;
	public UILabel labelTitle;
	
	private int mCurrentItemCount;
	private int mItemId = -1;
	/// <summary>
	/// Both selection fields use -1 for "none".
	/// </summary>
	private int mSelectIndex = -1;
	
	#region 基础函数
	public override void OnStart()
	{		
		if(!isUIInitialized)
		{
			labelTitle.text = LanguageManager.GetValue("Blacksmith.ComposeBurner_Name");
			labelNoItem.text = LanguageManager.GetValue("Common.EmptyBag_Txt");
		}
		base.OnStart();
		Refresh();
	}
	
	public override void OnEnable()
	{
		GGameMsgProcess.Instance.AddMsgNotify(
			(int)GMessageDefine.MsgTypeGameServer.SM_ITEM_BAG,
			OnReceiveItemBagInfo);
		base.OnEnable();
	}
	
	public override void OnDisable()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify(
			(int)GMessageDefine.MsgTypeGameServer.SM_ITEM_BAG,
			OnReceiveItemBagInfo);
		// Disabling drops the selection, so the next open falls back to row 0.
		if(mSelectIndex != -1)
		{
			mItemList[mSelectIndex].UnSelect();
			mSelectIndex = -1;
			mItemId = -1;
		}
		base.OnDisable();
	}
	#endregion
	
	#region 功能函数
	public override void Refresh()
	{
		//整理
		int count = 0;
		QHUI_Item temp = null;
		AlleFen.QHList<ItemBase> list = new AlleFen.QHList<ItemBase>(
			DataManager.Instance.data_itemBag.itemNotInBagList.Values);
		list.Sort((a,b)=>SortRule(a,b));
		for(int i = 0;i<list.Count;i++)
		{
			ItemBase item = list[i];
			if(item.mTableType != ITEM_TABLE_TYPE.EQUIPMENTFragment)
				continue;		
			temp = GetItemScript(count);
			temp.SetData(item);
			temp.index = count;
			count++;
			temp.SetEvent(gameObject,"OnClickFragment",temp);
			QH_Data_ItemTemplate_EquipmentFragment frag = (QH_Data_ItemTemplate_EquipmentFragment)item.mTableData;
			// A fragment gets the merge point when its count reaches NeedFragmentNum, so 8 of 10
			// does not.
			if(item.size >= frag.NeedFragmentNum)
			{
				SetCanMerge(true,temp.gameObject);
			}
			else
			{
				SetCanMerge(false,temp.gameObject);
			}
		}
		mCurrentItemCount = count;
		for(int i = count ; i < mItemList.Count; i++)
		{
			QHUI_Item item = mItemList[i];
			item.gameObject.SetActive(false);
		}
		mGrid.GetComponent<QH_Grid>().SetPosition();
		RefreshSelect();
	}
	
	/// <summary>
	/// Fragments come before other items. Among fragments, those with enough pieces come first, and
	/// two such fragments sort by ascending quality. Two short fragments fall through to descending
	/// quality. For example, with qualities 3 and 5, two mergeable fragments put 3 first, while two
	/// short ones put 5 first.
	/// </summary>
	private int SortRule(ItemBase a , ItemBase b)
	{
		if(a.mTableType != ITEM_TABLE_TYPE.EQUIPMENTFragment)
			return b.mTableType != ITEM_TABLE_TYPE.EQUIPMENTFragment ? 0 : 1;
		if(a.mTableType == ITEM_TABLE_TYPE.EQUIPMENTFragment
			&&b.mTableType != ITEM_TABLE_TYPE.EQUIPMENTFragment)
			return -1;
		if(a.mTableType == ITEM_TABLE_TYPE.EQUIPMENTFragment
			&&b.mTableType == ITEM_TABLE_TYPE.EQUIPMENTFragment)
		{
			QH_Data_ItemTemplate_EquipmentFragment Afarg = (QH_Data_ItemTemplate_EquipmentFragment)a.mTableData;
			QH_Data_ItemTemplate_EquipmentFragment Bfarg = (QH_Data_ItemTemplate_EquipmentFragment)b.mTableData;
			if(a.size >= Afarg.NeedFragmentNum &&
				b.size >= Bfarg.NeedFragmentNum)
			{
				return (a.Quality - b.Quality);
			}
			else if (a.size >= Afarg.NeedFragmentNum)
			{
				return -1;
			}
			else if (b.size >= Bfarg.NeedFragmentNum)
			{
				return 1;
			}
		}
		return b.Quality - a.Quality;
	}
	
	protected QHUI_Item GetItemScript(int count)
	{
		QHUI_Item script = null;
		if(count<mItemList.Count)
		{
			script = mItemList[count];                        
			script.gameObject.SetActive(true);
		}
		else
		{
			GameObject copy=GameObject.Instantiate(copyItem) as GameObject;
			Common.AddChildToGameObject(mGrid.gameObject,copy);
			script = copy.GetComponent<QHUI_Item>();
			mItemList.Add(script);
		}
		script.gameObject.name = string.Format("Item_{0:d4}",count);
		return script;
	}
	
	private void SetCanMerge(bool b ,GameObject obj)
	{
		obj.GetComponent<QHUI_Item>().SetPoint(b);
	}
	#endregion
	
	#region 选择装备
	private void RefreshSelect()
	{
		if(mCurrentItemCount == 0)
		{
			mSelectIndex = -1;
			mItemId = -1;
			labelNoItem.gameObject.SetActive(true);
		}
		else
		{
			labelNoItem.gameObject.SetActive(false);
		}
		// Matching by table id keeps the same fragment selected even if sorting moved it to
		// another row.
		if (mItemId != -1)
		{
			for(int i = 0;i<mCurrentItemCount;i++)
			{
				if(mItemId == mItemList[i].mItem.tableId)
				{
					SelectItem(i);
					return ;
				}
			}
		}
		if(mSelectIndex != -1 && mSelectIndex < mCurrentItemCount)
		{
			SelectItem(mSelectIndex);
			return ;
		}
		else
		{
			// With an empty list this index is out of range, which clears the forge panel.
			SelectItem(0);
		}
	}
	
	/// <summary>
	/// Selects the item(除点击装备栏).
	/// </summary>
	/// <param name="index">Index.</param>
	private void SelectItem(int index)
	{
		SelectItem(index,false);
	}
	
	/// <summary>
	/// Selects the item.
	/// </summary>
	/// <param name="index">Index.</param>
	private void SelectItem(int index,bool isClickItem)
	{
		if(index == -1)
		{
			if(mSelectIndex != -1)
			{
				mItemList[mSelectIndex].UnSelect();
				mSelectIndex = -1;
				mItemId = -1;
			}
			mForgeItem.GetComponent<QHUI_Blacksmith_ForgeItem>().SetData(null);
			return;
		}
		
		// A click on the row that is already selected does nothing.
		if(mSelectIndex == index && isClickItem)
			return ;
		
		if(mSelectIndex != -1)
		{
			mItemList[mSelectIndex].UnSelect();
		}
		
		// An out-of-range index clears both the selection and the forge panel.
		if(index >= mCurrentItemCount)
		{
			mSelectIndex = -1;
			mItemId = -1;
			mForgeItem.GetComponent<QHUI_Blacksmith_ForgeItem>().SetData(null);
			return;
		}
		
		mItemList[index].Select() ;
		
		ItemBase itemId = mItemList[index].mItem;
		
		mSelectIndex = index;
		mItemId = itemId.tableId;
		
		mForgeItem.GetComponent<QHUI_Blacksmith_ForgeItem>().SetData(mItemList[index].mItem);
	}
	
	/// <summary>
	/// Raises the close click event.
	/// </summary>
	public void OnClickClose()
	{
		QHUI_Blacksmith.instence.OnStart();
		UIManager.Instance.CloseUIWindow(UITYPE.FRAGMENTFORGE);
	}	
	
	
	/// <summary>
	/// Raises the click fragment event.
	/// </summary>
	/// <param name="itemUI">Item user interface.</param>
	public void OnClickFragment(QHUI_Item itemUI)
	{
		// Clicking a fragment of the selected table id is ignored.
		if(itemUI.mItem.tableId == mItemId)
			return ;
		SelectItem(itemUI.index,true);
		mForgeItem.GetComponent<QHUI_Blacksmith_ForgeItem>().SetData(itemUI.mItem);
	}
	
	#endregion
	
	#region 服务器返回
	public void OnReceiveItemBagInfo(GTCPMessage msg)
	{
		// mItemId is left as it is, so Refresh reselects the same fragment type if it is still
		// listed.
		if(mSelectIndex != -1)
		{
			mItemList[mSelectIndex].UnSelect();
			mSelectIndex = -1;
		}
		Refresh();
	}	
	#endregion
}
