/*
 * Draws one stage node on a chapter map and forwards clicks on it. SetData stores the server and
 * table stage and runs Init, which positions the node, picks a stage sprite or a hero head from
 * the table icon, and lights the stars. SetEvent names a receiver and a method, and OnClickIcon
 * sends that message with this icon as the argument. UpdateSData swaps in fresh server data
 * without redrawing.
 */
using UnityEngine;

public class QHUI_StageIcon : UIBase
{
    public SData_Pve_Stage sdata;
    public QH_Data_PVEStage tableData;
    public UISprite spriteUnAttack;
    public GameObject unAttackEffect;
    public UISprite buttonStage;
    public UISprite spriteHeroHead;
    public GameObject star;
    /// <summary>
    /// Starts with no receiver, so clicks are ignored until SetEvent is called.
    /// </summary>
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);
    public GameObject[] starList;

    public override void OnStart()
    {
        base.OnStart();
    }

    /// <summary>
    /// 初始化主线剧情节点
    /// </summary>
    /// <param name="sData">关卡数据</param>
    /// <param name="tData">静态数据表</param>
    public void SetData(SData_Pve_Stage sData, QH_Data_PVEStage tData)
    {
        this.sdata = sData;
        this.tableData = tData;
        this.Init();
    }
    public void SetEvent(GameObject reciever, string function)
    {
        this.mEventData.reciever = reciever;
        this.mEventData.function = function;
        this.mEventData.message = this;
    }

    private void Init()
    {
        this.gameObject.transform.localPosition = tableData.IconPos.ToVector3();

        // Icon has the form flag:spriteName. Flag 0 shows the stage button sprite at native size,
        // and flag 1 shows the hero head. Any other part count returns before the stars are set.
        string[] spriteNames = tableData.Icon.Split(':');
        if (spriteNames.Length != 2)
        {
            return;
        }
        int spriteFlag = int.Parse(spriteNames[0]);
        if (spriteFlag == 0)
        {
            buttonStage.gameObject.SetActive(true);
            spriteHeroHead.transform.parent.gameObject.SetActive(false);
            buttonStage.spriteName = spriteNames[1];
            buttonStage.MakePixelPerfect();
        }
        else if (spriteFlag == 1)
        {
            buttonStage.gameObject.SetActive(false);
            spriteHeroHead.transform.parent.gameObject.SetActive(true);
            spriteHeroHead.spriteName = spriteNames[1];
        }
        // Stars are lit for indices below MaxStarLevel; a null or zero-star stage hides the whole
        // star group.
        if (sdata != null && sdata.MaxStarLevel > 0)
        {
            star.gameObject.SetActive(true);
            for (int i = 0; i < this.starList.Length; i++)
            {
                if (sdata.MaxStarLevel > i)
                {
                    this.starList[i].SetActive(true);
                }
                else
                {
                    this.starList[i].SetActive(false);
                }
            }
        }
        else
        {
            star.gameObject.SetActive(false);
        }

        
    }

    public void UpdateSData()
    {
        if (sdata != null)
        {
            // The chapter id is the stage id divided by 1000, so 101005 gives 101. sdata stays
            // unchanged when the chapter or stage is missing.
            int chapterId = sdata.Id / 1000;
            SData_Pve_Chapter chapter = null;
            if (DataManager.Instance.sData_Pve.ChapterMap.ContainsKey(chapterId))
            {
                chapter = DataManager.Instance.sData_Pve.ChapterMap[chapterId];
                if (chapter.StageMap.ContainsKey(sdata.Id))
                {
                    sdata = chapter.StageMap[sdata.Id];
                }

            }
        }
    }

    /// <summary>
    /// 点击次区域
    /// </summary>
    public void OnClickIcon()
    {
        // Does nothing unless both the receiver and the function name are set.
        if (this.mEventData.reciever != null && !string.IsNullOrEmpty(this.mEventData.function))
        {
            this.mEventData.reciever.SendMessage(this.mEventData.function, this.mEventData.message);
        }
    }
}
