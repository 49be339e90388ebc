/*
 * Fills one row of the limited-hero rank reward list. It shows a medal sprite or a rank label for
 * a rank span and icons with counts for up to two rewards. Rewards are read from the rank award
 * table.
 */
using UnityEngine;

public class QHUI_LimitGodHero_RankAwardItem : UIBase
{
    public UISprite spriteTopRank;
    public UILabel labelRank;
    public UISprite firstIcon;
    public UILabel labelFirstNum;
    public UISprite secondIcon;
    public UILabel labelSecondNum;

	public override void OnStart( )
    {
                
        
	}

    /// <summary>
    /// A one-rank span at 1, 2 or 3 gets a medal sprite. Any other single rank is formatted into
    /// "LimitHero.List", and a span from 4 to 10 is formatted as "4-10".
    /// </summary>
    public void SetData(int rankFrom, int rankTo, int AwardId)
    {
        if (rankFrom == 1 && rankTo == 1)
        {
            labelRank.gameObject.SetActive(false);
            spriteTopRank.gameObject.SetActive(true);
            spriteTopRank.spriteName = "image_SJ_03";
        }
        else if (rankFrom == 2 && rankTo == 2)
        {
            labelRank.gameObject.SetActive(false);
            spriteTopRank.gameObject.SetActive(true);
            spriteTopRank.spriteName = "image_SJ_04";
        }
        else if (rankFrom == 3 && rankTo == 3)
        {
            labelRank.gameObject.SetActive(false);
            spriteTopRank.gameObject.SetActive(true);
            spriteTopRank.spriteName = "image_SJ_05";
        }
        else if(rankFrom == rankTo)
        {
            labelRank.gameObject.SetActive(true);
            spriteTopRank.gameObject.SetActive(false);
            labelRank.text = string.Format(LanguageManager.GetValue("LimitHero.List"), rankFrom.ToString());
        }
        else
        {
            labelRank.gameObject.SetActive(true);
            spriteTopRank.gameObject.SetActive(false);
            labelRank.text = string.Format(LanguageManager.GetValue("LimitHero.List"), rankFrom.ToString() + "-" + rankTo.ToString());
        }

        // rankFrom is padded to four digits, e.g. 7 becomes "Item_0007", so name order matches
        // rank order up to 9999.
        name = "Item_" + rankFrom.ToString().PadLeft(4, '0');

        QH_Data_LimitGodHeroRankAwards award = TableManager.Instance.TableLimitGodHeroRankAwards.GetElement(AwardId);

        // With no award row, both reward slots are hidden through the parent of their count
        // labels.
        if (award == null)
        {
            labelFirstNum.transform.parent.gameObject.SetActive(false);
            labelSecondNum.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            // Only the first two awards are shown; a slot with no award of its own is hidden.
            if (award.Awards.Count > 0)
            {
                ItemBase item1 = new ItemBase(award.Awards[0].field1);
                firstIcon.spriteName = item1.Icon;
                // Counts are shown with a leading "X", e.g. an award count of 5 shows "X5".
                labelFirstNum.text = "X" + award.Awards[0].field2.ToString();
            }
            else
            {
                labelFirstNum.transform.parent.gameObject.SetActive(false);
            }

            if (award.Awards.Count > 1)
            {
                ItemBase item2 = new ItemBase(award.Awards[1].field1);
                secondIcon.spriteName = item2.Icon;
                labelSecondNum.text = "X" + award.Awards[1].field2.ToString();
            }
            else
            {
                labelSecondNum.transform.parent.gameObject.SetActive(false);
            }
        }
    }
}
