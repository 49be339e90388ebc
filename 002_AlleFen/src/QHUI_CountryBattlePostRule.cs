/*
 * Rules window that pages through every official post, nine rows per page, and reuses row objects
 * between pages. InitUI sets the title labels and works out the page count once. OnStart then
 * resets to page 1 on each open. RefreshCurrentPage binds each visible row to the table entry at
 * its position and hides the rows it does not need.
 */
using UnityEngine;
using AlleFen;

public class QHUI_CountryBattlePostRule : UIBase
{
    protected const int postNum = 9;

    public UILabel labelTitle;
    public UILabel labelPostTitle;
    public UILabel labelDescTitle;
    public UILabel labelGainTitle;
    public QH_Grid mGrid;
    public UILabel labelPage;


	public GameObject copyPost;

    protected int currentPage = 1;
    protected int maxPage = 1;

    /// <summary>
    /// Row pool that grows on demand through GetScript and is reused across pages.
    /// </summary>
    protected QHList<QHUI_CountryBattlePostRule_Item> postList = new QHList<QHUI_CountryBattlePostRule_Item>();

    public QHUI_CountryBattlePostRule()
    {
    }

    // Use this for initialization
    public override void OnStart()
    {
        if (!isUIInitialized)
        {
            InitUI();
        }

        currentPage = 1;
        RefreshCurrentPage();
    }

    private void InitUI()
    {
        labelTitle.text = LanguageManager.GetValue("Official.Explain_Title");
        labelPostTitle.text = LanguageManager.GetValue("Official.Txt");
        labelDescTitle.text = LanguageManager.GetValue("Official.Explain_Other");
        labelGainTitle.text = LanguageManager.GetValue("Official.Explain_Salary");

        QHDictionary<int, QH_Data_CountryBattlePost> postTable = TableManager.Instance.TableCountryBattlePost.Datas();
        // Ceiling division: 20 posts give 19/9 + 1 = 3 pages, 9 posts give 1, and an empty table
        // gives (-1)/9 = 0, plus 1 = 1, since integer division truncates.
        maxPage = (postTable.Count - 1) / postNum + 1;
    }

    private void RefreshCurrentPage()
    {
        QHDictionary<int, QH_Data_CountryBattlePost> postTable = TableManager.Instance.TableCountryBattlePost.Datas();
        // Entries are taken by position in keyList, so page 2 starts at entry 9.
        int startindex = (currentPage - 1) * postNum;
        int scriptIndex = 0;
        for (int i = 0; i < postNum; i++)
        {
            int mapIndex = startindex + i;
            if (postTable.Count <= mapIndex)
            {
                break;
            }
            QHUI_CountryBattlePostRule_Item script = GetScript(scriptIndex);
            ++scriptIndex;

            QH_Data_CountryBattlePost postData = postTable[postTable.keyList[mapIndex]];
            script.SetData(postData);
        }

        // Rows left over from a fuller page are hidden, not destroyed.
        for (int i = scriptIndex; i < postList.Count; i++)
        {
            postList[i].gameObject.SetActive(false);
        }

        mGrid.SetPosition();
        labelPage.text = currentPage.ToString() + "/" + maxPage.ToString();
    }

    private QHUI_CountryBattlePostRule_Item GetScript(int index)
    {
        if (index < postList.Count)
        {
            postList[index].gameObject.SetActive(true);
            return postList[index];
        }

        GameObject newPost = Object.Instantiate(copyPost) as GameObject;
        QHUI_CountryBattlePostRule_Item script = newPost.GetComponent<QHUI_CountryBattlePostRule_Item>();
        // Names are zero-padded from the index, e.g. 7 becomes "0007", so text order matches index
        // order.
        newPost.name = index.ToString().PadLeft(4, '0');
        postList.Add(script);

        Common.AddChildToGameObject(mGrid.gameObject, newPost);
        return script;
    }

	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.COUNTRYBATTLE_POSTRULE);
	}

    public void OnClickLast()
    {
        if (currentPage == 1)
        {
            return;
        }
        currentPage--;
        RefreshCurrentPage();
    }

    public void OnClickNext()
    {
        // Next stops at maxPage, as Last stops at page 1.
        if (currentPage == maxPage)
        {
            return;
        }
        currentPage++;
        RefreshCurrentPage();
    }


}
