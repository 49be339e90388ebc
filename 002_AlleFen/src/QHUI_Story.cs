/*
 * Plays a scripted dialogue sequence. Rows of the story table are keyed id * 1000 + index,
 * starting at index 0, and each advance loads the next key until one is missing; then the finish
 * callback gets the id and the story window closes. SetupStory resolves the speaker's name,
 * portrait and text, substituting the player name or hero names taken from the battle window's
 * hero list. It then sets the black backdrop and sound and shows one of three panels, left, right
 * or centre. SetData must come after the window is opened; it runs OnStart itself when the window
 * is not yet initialized.
 */
using System;
using UnityEngine;
using System.Collections;
using AlleFen;

public class QHUI_Story : UIBase
{
    /// <summary>
    /// Signature of the finish callback; it receives the story id passed to SetData.
    /// </summary>
    public delegate void StoryEvent(int id);
    public StoryEvent finishEvent;

    public UISprite spriteBlack;

    public GameObject contentL;
    public GameObject contentR;
    public GameObject contentC;
    /// <summary>
    /// Panel scripts fetched in OnStart; every later method uses them, which is why SetData forces
    /// OnStart first.
    /// </summary>
    protected QHUI_StoryContent uiStoryContentL;
    protected QHUI_StoryContent uiStoryContentR;
    protected QHUI_StoryContent uiStoryContentC;

    /// <summary>
    /// Story group; each row key is id * 1000 + index, e.g. id 3 with index 2 gives key 3002.
    /// </summary>
    protected int id;
    /// <summary>
    /// Zero-based row within the group, reset by SetData and advanced by ProcessNextIndex.
    /// </summary>
    private int index;

    /// <summary>
    /// Set by SetData so a later OnStart no longer hides the left and right panels.
    /// </summary>
    private bool isInitialized = false;

    /// <summary>
    /// Panel showing the current row; null until the first SetupStory, and OnClickNext uses it to
    /// finish typing before advancing.
    /// </summary>
    protected QHUI_StoryContent currentActive;

    public override void OnStart()
    {
        uiStoryContentL = contentL.GetComponent<QHUI_StoryContent>();
        uiStoryContentR = contentR.GetComponent<QHUI_StoryContent>();
        uiStoryContentC = contentC.GetComponent<QHUI_StoryContent>();

        base.OnStart();

        // Only the left and right panels are hidden here, and only while no story is set: the
        // window's own start comes after SetData, which starts the window itself. The centre panel
        // stays as laid out until CloseAll or SetupStory runs.
        if (!isInitialized)
        {
            contentL.SetActive(false);
            contentR.SetActive(false);
        }
    }

    public void Update()
    { 
    }

    public void SetData(int id, StoryEvent finishEvent)
    {
        // The window is opened just before; its panels are taken when it starts.
        if (!isUIInitialized)
        {
            OnStart();
        }

        // 设置完成事件
        this.finishEvent = finishEvent;

        this.id = id;
        this.index = 0;
        this.isInitialized = true;

        // If row 0 of the group is missing, Finish runs at once, so the callback fires and the
        // window closes with nothing shown.
        int realIndex = this.id * 1000 + index;

        if (TableManager.Instance.TableStory.Contains(realIndex))
        {
            SetupStory(realIndex);
        }
        else
        {
            Finish();
        }
    }

    protected void SetupStory(int realIndex)
    {
        // 读表
        QH_Data_Story tableStory = TableManager.Instance.TableStory.GetElement(realIndex);

        string sprite = string.Empty;
        string name = string.Empty;
        // 名字
        if (tableStory.NameKey.Contains("PlayerName"))
        {
            // The player speaks: the sprite stays empty, so no portrait is set.
            name = DataManager.Instance.data_player.name;
        }
        else if(tableStory.NameKey.Contains("Hero"))
        {
            // A key such as "Hero2" holds a 1-based slot in the battle window's hero list, so
            // "Hero2" reads slot 1. If parsing fails, the window is absent or the slot is out of
            // range, the name and sprite stay empty.
            string templatIdStr = tableStory.NameKey.Replace("Hero", string.Empty);
            int templatId = -1;

            if (int.TryParse(templatIdStr, out templatId))
            {
                templatId--;

                QHUI_BattleMainEX uiBattleMain = UIManager.Instance.GetWindowScript<QHUI_BattleMainEX>(UITYPE.BATTLE_MAIN_EX);
            
                if (uiBattleMain != null && uiBattleMain.mHeroList.Count > templatId &&
                    uiBattleMain.mHeroList[templatId].mTableData != null)
                {
                    name = LanguageManager.GetValue(uiBattleMain.mHeroList[templatId].mTableData.NameKey);
                    // The portrait sprite name is the hero's SkillHead with "TX_" in front.
                    sprite = string.Format("TX_{0}", uiBattleMain.mHeroList[templatId].mTableData.SkillHead);
                }
            }
        }
        else
        {
            // Any other speaker takes the face sprite and localised name straight from the row.
            sprite = tableStory.Face;
            name = LanguageManager.GetValue(tableStory.NameKey);
        }

        // 文字
        string textContent = LanguageManager.GetValue(tableStory.TextKey);

        // The branches exclude each other, so a text containing "PlayerName" gets only the
        // player's name replaced, not hero placeholders.
        if (textContent.Contains("PlayerName"))
        {
            textContent = textContent.Replace("PlayerName", DataManager.Instance.data_player.name);
        }
        else if(textContent.Contains("Hero"))
        {
            QHUI_BattleMainEX uiBattleMain = UIManager.Instance.GetWindowScript<QHUI_BattleMainEX>(UITYPE.BATTLE_MAIN_EX);

            if (uiBattleMain != null)
            {
                // Hero001 to Hero005 map to slots 0 to 4; a placeholder whose slot is missing
                // stays in the text as written.
                if (textContent.Contains("Hero001"))
                {
                    int templatId = 0;
                    if (uiBattleMain.mHeroList.Count > templatId && uiBattleMain.mHeroList[templatId].mTableData != null)
                    {
                        textContent = textContent.Replace("Hero001", LanguageManager.GetValue(uiBattleMain.mHeroList[templatId].mTableData.NameKey));
                    }
                }

                if (textContent.Contains("Hero002"))
                {
                    int templatId = 1;
                    if (uiBattleMain.mHeroList.Count > templatId && uiBattleMain.mHeroList[templatId].mTableData != null)
                    {
                        textContent = textContent.Replace("Hero002", LanguageManager.GetValue(uiBattleMain.mHeroList[templatId].mTableData.NameKey));
                    }
                }

                if (textContent.Contains("Hero003"))
                {
                    int templatId = 2;
                    if (uiBattleMain.mHeroList.Count > templatId && uiBattleMain.mHeroList[templatId].mTableData != null)
                    {
                        textContent = textContent.Replace("Hero003", LanguageManager.GetValue(uiBattleMain.mHeroList[templatId].mTableData.NameKey));
                    }
                }

                if (textContent.Contains("Hero004"))
                {
                    int templatId = 3;
                    if (uiBattleMain.mHeroList.Count > templatId && uiBattleMain.mHeroList[templatId].mTableData != null)
                    {
                        textContent = textContent.Replace("Hero004", LanguageManager.GetValue(uiBattleMain.mHeroList[templatId].mTableData.NameKey));
                    }
                }

                if (textContent.Contains("Hero005"))
                {
                    int templatId = 4;
                    if (uiBattleMain.mHeroList.Count > templatId && uiBattleMain.mHeroList[templatId].mTableData != null)
                    {
                        textContent = textContent.Replace("Hero005", LanguageManager.GetValue(uiBattleMain.mHeroList[templatId].mTableData.NameKey));
                    }
                }
            }
        }
    

        // 是否黑屏
        spriteBlack.gameObject.SetActive(tableStory.BlackBack);

        // 是否音效
        if (!string.IsNullOrEmpty(tableStory.Sound))
        {
            SoundManager.StaticPlaySE(tableStory.Sound);
        }

        // Clears and hides all three panels so only the one chosen below is visible.
        CloseAll();

        // Position 1 is the left panel, 2 the right, and any other value the centre.
        if (tableStory.Position == 1)
        {
            currentActive = uiStoryContentL;
            uiStoryContentL.gameObject.SetActive(true);
            // The panel's SetData also restarts its typewriter on the new text.
            currentActive.SetData(sprite, name, textContent);
        }
        else if (tableStory.Position == 2)
        {
            currentActive = uiStoryContentR;
            uiStoryContentR.gameObject.SetActive(true);
            currentActive.SetData(sprite, name, textContent);
        }
        else
        {
            currentActive = uiStoryContentC;
            uiStoryContentC.gameObject.SetActive(true);
            currentActive.SetData(sprite, name, textContent);
        }
    }

    /// <summary>
    /// Hides the panels, waits until the end of the frame, then loads the next row or finishes.
    /// </summary>
    protected IEnumerator NextIndex()
    {
        CloseAll();

        yield return new WaitForEndOfFrame();

        ProcessNextIndex();
    }

    protected void CloseAll()
    { 
        uiStoryContentL.SetData(string.Empty, string.Empty, string.Empty);
        uiStoryContentR.SetData(string.Empty, string.Empty, string.Empty);
        uiStoryContentC.SetData(string.Empty, string.Empty, string.Empty);

        uiStoryContentL.gameObject.SetActive(false);
        uiStoryContentR.gameObject.SetActive(false);
        uiStoryContentC.gameObject.SetActive(false);
    }

    protected void ProcessNextIndex()
    {
        // Steps to the next key, e.g. 3002 to 3003; the first missing key ends the story, so rows
        // must run without gaps from 0.
        index++;
        int realIndex = id * 1000 + index;

        if (TableManager.Instance.TableStory.Contains(realIndex))
        {
            SetupStory(realIndex);
        }
        else
        {
            Finish();
        }
    }

    public void Finish()
    {
        if (finishEvent != null)
        {
            finishEvent(this.id);
        }

        // Cleared after invoking, so a repeated Finish does not call the callback again.
        finishEvent = null;

        UIManager.Instance.CloseUIWindow(UITYPE.STORY);
    }

    /// <summary>
    /// While the active panel is still typing, a click only completes the text; the next click
    /// advances. With no active panel, the click advances at once.
    /// </summary>
    public void OnClickNext()
    {
        if (currentActive != null)
        {
            if (currentActive.UpdateWriter())
            {
                Common.StartCoroutine(NextIndex());
            }
        }
        else
        {
            Common.StartCoroutine(NextIndex());
        }
    }
}
