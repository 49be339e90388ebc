/*
 * Draws one VIP reward entry from an Int2 holding an id in field1 and a count in field2. Ids from
 * 410000 up to 419999 are drawn from the hero table, with both the count and the fragment mark
 * hidden. All other ids are drawn through ItemBase, and ids from 420001 up to 429999 use the
 * fragment quality frame.
 */
using UnityEngine;
public class QHUI_VipGift : UIBase
{
    public UISprite classLevel;
    public UISprite icon;
    public UILabel labelCount;
    public GameObject fregment;

    private Activity_ItemCommon itemData;

    public void SetUIData(Int2 data)
    {
        if (data.field1 >= 410000 && data.field1 < 420000)
        {
            SetHero(data);
        }
        else
        {
            SetItem(data);
        }
    }

    private void SetHero(Int2 data)
    {
        QH_Data_HeroBase heroData = TableManager.Instance.TableHeroBase.GetElement(data.field1);
        classLevel.spriteName = GameCommon.GetQualitySprite(heroData.InitClassLevel);
        icon.spriteName = heroData.HeadResource;
        labelCount.gameObject.SetActive(false);
        fregment.SetActive(false);
    }

    private void SetItem(Int2 data)
    {
        if (data.field1 >= 420001 && data.field1 < 430000)
        {
            ItemBase item = new ItemBase(data.field1);
            classLevel.spriteName = GameCommon.GetFragmentQualitySprite(item.Quality); 
            icon.spriteName = item.Icon;
            // A count of 1 hides the label. Any other count is shown, so 3 shows as "3".
            if (data.field2 == 1)
            {
                labelCount.gameObject.SetActive(false);

            }
            else
            {
                labelCount.gameObject.SetActive(true);
                labelCount.text = data.field2.ToString();
            }
            fregment.SetActive(false);
        }
        else
        {
            ItemBase item = new ItemBase(data.field1);
            // The fragment mark shows only for equipment fragment items.
            if (item.mTableType == ITEM_TABLE_TYPE.EQUIPMENTFragment)
                fregment.SetActive(true);
            else
                fregment.SetActive(false);

            // Uses the normal quality frame, not the fragment frame used in the branch above.
            classLevel.spriteName = GameCommon.GetQualitySprite(item.Quality);
            icon.spriteName = item.Icon;
            if (data.field2 == 1)
            {
                labelCount.text = string.Empty;
            }
            else
            {
                labelCount.gameObject.SetActive(true);
                labelCount.text = data.field2.ToString();
            }
        }
    }
}
