/*
 * Fills one reward slot from an item id and count pair: icon, localized name, count and a quality
 * frame on this object's own sprite. It then appends a text line to the caller's list.
 */
using System.Collections.Generic;
using UnityEngine;

public class QUUI_GuideRewardItem : MonoBehaviour
{
    public UISprite itemSprite;
    public UILabel itemNumberLabel;
    public UILabel itemName;
    public Int2 missionData;

    public void SetGuideReward(Int2 _data, ref List<string> itemList)
    {
        missionData = _data;
        ItemBase item = new ItemBase(missionData.field1);
        if(item == null)
        {
            itemSprite.spriteName = string.Empty;
            gameObject.GetComponent<UISprite>().spriteName = string.Empty;
            itemNumberLabel.text = string.Empty;
            return;
        }

        itemSprite.spriteName = item.Icon;
        string itemNameString = string.Empty;
        itemName.text = LanguageManager.GetValue(item.Name);
        itemNameString = LanguageManager.GetValue(item.Name);
        string qualitySprite = string.Empty;
        // Hero fragments use a fragment-specific quality frame; all other items use the normal
        // one.
        if(item.mTableType == ITEM_TABLE_TYPE.HeroFragment)
        {
            qualitySprite = GameCommon.GetFragmentQualitySprite(item.Quality);

        }
        else
        {
            qualitySprite = GameCommon.GetQualitySprite(item.Quality);
        }
        gameObject.GetComponent<UISprite>().spriteName = qualitySprite;

        itemNumberLabel.text = _data.field2.ToString();
        // For count 5, the appended line is the name, a space, then ×5.
        itemNameString = itemNameString + " ×" + _data.field2.ToString();
        itemList.Add(itemNameString);
    }


}
