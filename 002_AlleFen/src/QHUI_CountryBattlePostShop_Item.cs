/*
 * Shows one post shop row. SetData draws it from a PostShopItem plus its goods table entry, and
 * clicks are forwarded to the receiver set through SetEvent. The parent panel reads SData to
 * decide buying and selection, and it toggles the highlight with SetSelect and SetUnSelect.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class QHUI_CountryBattlePostShop_Item : UIBase
{
	/// <summary>
	/// Public so the parent can read state and id for the detail view and purchase checks.
	/// </summary>
	public PostShopItem SData;
	public GameObject hasBuy;
	public UILabel  labelName;
	public UISprite spriteIcon;
	public UISprite spriteQuality;
	public UILabel labelNum;
	public UILabel labelPrice;
	public GameObject selectForm;
	public GameObject spriteFragment;
	
	/// <summary>
	/// Stays empty until SetEvent is called; until then OnClick does nothing.
	/// </summary>
	protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);
	
    public override void OnStart()
    { 

    }
	
	public void SetData(PostShopItem data)
	{
	    this.SData = data;
		QH_Data_CountryBattlePostMarketGoods element = TableManager.Instance.TableCountryBattlePostMarketGoods.GetElement(data.id);
		Int3 goodsData;
		goodsData = new Int3(element.FixedDrop, element.DropCount, element.GameMoney);
		ItemBase item = new ItemBase(goodsData.field1);
		// State 0 shows the count and price. Any other state shows the hasBuy marker and hides the
		// count, leaving the price label as it was.
		if(data.state == 0)
		{
			this.labelNum.transform.parent.gameObject.SetActive(true);
			this.hasBuy.SetActive(false);
			// NGUI color markup: the label is drawn in one color and "[-]" closes it before the
			// count's color.
			this.labelNum.text = Common.ColorToUITextString(new Color32(70, 42, 21, 255)) + LanguageManager.GetValue("Common.ItemCount") + ":[-]" + Common.ColorToUITextString(new Color32(255, 255, 204, 255)) + data.num.ToString();
			this.labelPrice.text = goodsData.field3.ToString();
		}
		else
		{
			this.labelNum.transform.parent.gameObject.SetActive(false);
			this.hasBuy.SetActive(true);
		}
		
		this.labelName.text = LanguageManager.GetValue(item.Name);
		this.spriteIcon.spriteName = item.Icon;
		// The fragment badge appears only for equipment and antique fragments.
		if(item.mTableType == ITEM_TABLE_TYPE.EQUIPMENTFragment || item.mTableType == ITEM_TABLE_TYPE.ANTIQUEFragment)
		{
			this.spriteFragment.SetActive(true);
		}
		else
		{
			this.spriteFragment.SetActive(false);
		}

		if(item.mTableType == ITEM_TABLE_TYPE.HeroFragment)
		{
			this.spriteQuality.spriteName = "com_GeZi_101_SuiPian";
		}
		else
		{
			this.spriteQuality.spriteName = GameCommon.GetQualitySprite(item.Quality);
		}
	}
	
	public void SetEvent(GameObject reciever, string function, object message)
	{
		this.mEventData.reciever = reciever;
		this.mEventData.function = function;
		this.mEventData.message = message;
	}
	
	public void OnClick()
	{
		if(this.mEventData.reciever == null || string.IsNullOrEmpty(this.mEventData.function))
		{
			return;
		}
		
		// SendMessage calls the named method on the receiver object and passes the stored message,
		// such as the row index.
		this.mEventData.reciever.SendMessage(this.mEventData.function, this.mEventData.message);
	}
	
	public void SetSelect()
	{
		this.selectForm.SetActive(true);
	}
	
	public void SetUnSelect()
	{
		this.selectForm.SetActive(false);
	}
}
