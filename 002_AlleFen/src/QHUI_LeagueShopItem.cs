/*
 * Fills one league shop cell from a LeagueShopItem. The goods row is looked up by the player's
 * current league shop id, its FixedDrop entry at the item's idx is read, and an ItemBase built
 * from field1 supplies the name, icon, fragment marker and quality frame. State 0 shows the count
 * and the price from field3, and any other state shows the bought marker instead. Clicks are
 * forwarded to whatever receiver SetEvent stored, and SetSelect and SetUnSelect toggle the
 * highlight.
 */
using UnityEngine;

public class QHUI_LeagueShopItem : UIBase {

  public LeagueShopItem SData;
  public GameObject hasBuy;
  public UILabel labelName;
  public UISprite spriteIcon;
  public UISprite spriteQuality;
  public UILabel labelNum;
  public UILabel labelPrice;
  public GameObject selectForm;
  public GameObject spriteFragment;

  protected EventRecieverData mEventData = new EventRecieverData (null, string.Empty);

  public override void OnStart()
  {
  }

  public void SetData(LeagueShopItem data)
  {
    SData = data;

    QH_Data_ConsortiaMarketGoods goodsTable = TableManager.Instance.TableConsortiaMarketGoods.GetElement(DataManager.Instance.data_League.leagueShopId);
    // idx indexes FixedDrop of the row for the league's current shop id, so it must lie within
    // that array for this row.
    Int3 item = goodsTable.FixedDrop[data.idx];

    ItemBase theItem = new ItemBase(item.field1);

    if(data.state == 0)
    {
      labelNum.transform.parent.gameObject.SetActive(true);
      hasBuy.SetActive(false);

      // The first color tag covers the localized caption and "[-]" closes it, so only the number
      // after it takes the second color.
      labelNum.text = Common.ColorToUITextString(new Color32(70, 42, 21, 255)) + LanguageManager.GetValue("Common.ItemCount") + ":[-]" + Common.ColorToUITextString(new Color32(255, 255, 204, 255)) + data.num.ToString();
      labelPrice.text = item.field3.ToString();
    }
    else
    {
      labelNum.transform.parent.gameObject.SetActive(false);
      hasBuy.SetActive(true);
    }

    labelName.text = LanguageManager.GetValue(theItem.Name);
    spriteIcon.spriteName = theItem.Icon;

    // Only equipment and antique fragments get the fragment marker; hero fragments are told apart
    // by their own quality frame below.
    if(theItem.mTableType == ITEM_TABLE_TYPE.EQUIPMENTFragment || theItem.mTableType == ITEM_TABLE_TYPE.ANTIQUEFragment)
    {
      spriteFragment.SetActive(true);
    }
    else
    {
      spriteFragment.SetActive(false);
    }

    if(theItem.mTableType == ITEM_TABLE_TYPE.HeroFragment)
    {
      spriteQuality.spriteName = GameCommon.GetFragmentQualitySprite(theItem.Quality);
    }
    else
    {
      spriteQuality.spriteName = GameCommon.GetQualitySprite(theItem.Quality);
    }
  }

  public void SetEvent (GameObject reciever, string function, object message)
  {
    mEventData.reciever = reciever;
    mEventData.function = function;
    mEventData.message = message;
  }

  public void OnClick()
  {
    // mEventData starts with a null receiver, so clicks do nothing until SetEvent supplies a
    // receiver and a non-empty function name.
    if(mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
    {
      mEventData.reciever.SendMessage (mEventData.function, mEventData.message);
    }
  }

  public void SetSelect()
  {
    selectForm.SetActive(true);
  }

  public void SetUnSelect()
  {
    selectForm.SetActive(false);
  }
}
