/*
 * Fills one row of the limited-hero leaderboard: a medal sprite or a rank label, then the player
 * name and score.
 */
using UnityEngine;

public class QHUI_LimitGodHero_RankItem : UIBase 
{
    public UISprite spriteTopRank;
    public UILabel labelRank;
    public UILabel labelName;
    public UILabel labelScore;

	public override void OnStart( )
    {
                
        
	}

    public void SetData(LimitGodHero_RankInfo info)
    {
        // Ranks 1 to 3 use medal sprites resized to their pixel size, and the text label is
        // hidden.
        if (info.rank == 1)
        {
            spriteTopRank.gameObject.SetActive(true);
            labelRank.gameObject.SetActive(false);
            spriteTopRank.spriteName = "image_SJ_08";
            spriteTopRank.MakePixelPerfect();
        }
        else if (info.rank == 2)
        {
            spriteTopRank.gameObject.SetActive(true);
            labelRank.gameObject.SetActive(false);
            spriteTopRank.spriteName = "image_SJ_07";
            spriteTopRank.MakePixelPerfect();
        }
        else if (info.rank == 3)
        {
            spriteTopRank.gameObject.SetActive(true);
            labelRank.gameObject.SetActive(false);
            spriteTopRank.spriteName = "image_SJ_06";
            spriteTopRank.MakePixelPerfect();
        }
        else
        {
            spriteTopRank.gameObject.SetActive(false);
            labelRank.gameObject.SetActive(true);
            // Ranks above 3 are formatted into the "LimitHero.List" text instead.
            labelRank.text = string.Format(LanguageManager.GetValue("LimitHero.List"), info.rank);
        }

        labelName.text = info.name;
        labelScore.text = LanguageManager.GetValue("LimitHero.Integral_Name") + info.score.ToString();

        // Padding the rank to four digits, so 12 becomes "item_0012", keeps name order in step
        // with rank order.
        name = "item_" + info.rank.ToString().PadLeft(4, '0');
    }
}
