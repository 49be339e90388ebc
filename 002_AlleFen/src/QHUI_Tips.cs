/*
 * Shows one tooltip beside a touched widget. Each SetData overload fills either the normal
 * title/content labels or the resource-bar labels and switches on the matching container, then
 * calls SetPosition. SetPosition sizes the frame from the visible content label, turns the
 * widget's world position into centred UI-root coordinates, clamps it horizontally, and places the
 * tip above or below the widget with its pointer aimed at it. Once the UI is initialized, Update
 * hides the tip whenever the left mouse button is held.
 */
using UnityEngine;

/// <summary>
/// tips单例界面
/// </summary>
public class QHUI_Tips : UIBase
{
    /// <summary>
    /// Extra height added to the content label's height to get the frame height.
    /// </summary>
    protected const int distance = 95;
    /// <summary>
    /// Gap left between the widget's edge and the tip frame.
    /// </summary>
    protected const int pointHeight = 18;
    /// <summary>
    /// Inset of the pointer from the frame's top or bottom edge.
    /// </summary>
    protected const int pointOffset = 10;

    /// <summary>
    /// 标题
    /// </summary>
    public UILabel labelTitle;

    /// <summary>
    /// 内容
    /// </summary>
    public UILabel labelContent;

    /// <summary>
    /// 内容容器,tip扩展方向的基准
    /// </summary>
    public Transform contentContainer;
    
    public UISprite tipForm;
    /// <summary>
    /// tip方向上的小点
    /// </summary>
    public GameObject tipPoint;

    /// <summary>
    /// 资源条标题
    /// </summary>
    public UILabel labelResourceBarTitle;

    /// <summary>
    /// 资源条内容
    /// </summary>
    public UILabel labelResourceBarContent;

    /// <summary>
    /// Frame size in UI units, cached by SetPosition and reused by SetPointBottom.
    /// </summary>
    protected int mWidth;
    protected int mHeight;
    /// <summary>
    /// UI-root dimensions used to turn viewport coordinates into centred UI coordinates.
    /// </summary>
    protected float mScreenHeight;
    protected float mScreenWidth;
	
    void Update()
    {
        if (!isUIInitialized)
        {
            return;
        }
        if (Input.GetMouseButton(0))
        {
            // Any frame with the button held hides the tip; the next SetData reactivates it.
            this.gameObject.SetActive(false);
        }
    }

    
   
    /// <summary>
    /// 设置文本
    /// </summary>
    /// <param name="type"></param>
    /// <param name="size"></param>
    public void SetData(RESOURCE_TYPE type, Vector3 worldPos, Vector2 size) 
    {
        gameObject.SetActive(true);

        labelTitle.text = string.Empty;
        labelContent.text = string.Empty;
        // The container switch must come before SetPosition, which picks the frame height from
        // whichever content label is active.
        labelResourceBarTitle.transform.parent.gameObject.SetActive(false);
        labelContent.transform.parent.gameObject.SetActive(true);

        // The resource type's integer value is used as the item template id; an unknown id leaves
        // both labels empty.
        QH_Data_ItemTemplate_Reserve itemtype = TableManager.Instance.TableItemTemplate_Reserve.GetElement((int)type);
        if (itemtype != null)
        {
            labelTitle.text = LanguageManager.GetValue(itemtype._Name);
            labelContent.text = LanguageManager.GetValue(itemtype._Descripe);
        }
        SetPosition(worldPos, size);
    }

    /// <summary>
    /// 设置文本
    /// </summary>
    /// <param name="item"></param>
    /// <param name="size"></param>
    public void SetData(ItemBase item, Vector3 worldPos, Vector2 size)
    {
        gameObject.SetActive(true);

        labelTitle.text = string.Empty;
        labelContent.text = string.Empty;
        labelResourceBarTitle.transform.parent.gameObject.SetActive(false);
        labelContent.transform.parent.gameObject.SetActive(true);

        if (item != null)
        {
            labelTitle.text = LanguageManager.GetValue(item.Name);
            labelContent.text = LanguageManager.GetValue(item.Descripe) + "\n";
            // Only these three item table types get a grade line and base attributes appended.
            if (item.mTableType == ITEM_TABLE_TYPE.ANTIQUE || item.mTableType == ITEM_TABLE_TYPE.EQUIPMENT
                      || item.mTableType == ITEM_TABLE_TYPE.Lieutenant)
            {
                string attrStr = string.Empty;
                //Quality\n 
                attrStr += string.Format(LanguageManager.GetValue("Common.Item_Grade"), item.Quality) + "\n\n";
                AlleFen.QHList<Int2> frontAttrs = item.GetItemBaseAttr();
                int length = frontAttrs.Count;
                for (int i = 0; i < length; i++)
                {
                    QH_Data_HeroAttrType heroAttrType = TableManager.Instance.TableHeroAttrType.GetElement(frontAttrs[i].field1);
                    if (heroAttrType != null)
                    {
                        // Names are padded to 12 characters so the values roughly line up, e.g.
                        // "HP:" gets nine spaces before its value.
                        attrStr += (LanguageManager.GetValue(heroAttrType.LanguageKey) + ":").PadRight(12, ' ');
                        attrStr += frontAttrs[i].field2.ToString();
                        // No newline follows the last attribute; attributes whose type is missing
                        // from the table are skipped.
                        if (i == length - 1)
                        {
                            break;
                        }
                        attrStr += "\n";
                    }
                }
                labelContent.text += attrStr;
            }
        }

        SetPosition(worldPos, size);
    }

    /// <summary>
    /// 设置文本
    /// </summary>
    /// <param name="title"></param>
    /// <param name="desc"></param>
    /// <param name="size"></param>
    public void SetData(string title, string desc,Vector3 worldPos, Vector2 size)
    {
        gameObject.SetActive(true);

        // Title and description are shown as given, without a LanguageManager lookup.
        labelTitle.text = title;
        labelContent.text = desc;
        labelResourceBarTitle.transform.parent.gameObject.SetActive(false);
        labelContent.transform.parent.gameObject.SetActive(true);

        SetPosition(worldPos, size);
    }

    /// <summary>
    /// 设置英雄数据
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="size"></param>
    public void SetData(QH_Data_HeroBase hero, Vector3 worldPos, Vector2 size) 
    {
        gameObject.SetActive(true);

        labelTitle.text = string.Empty;
        labelContent.text = string.Empty;
        labelResourceBarTitle.transform.parent.gameObject.SetActive(false);
        labelContent.transform.parent.gameObject.SetActive(true);

        if (hero != null)
        {
            labelTitle.text = LanguageManager.GetValue(hero.NameKey);
            labelContent.text = LanguageManager.GetValue(hero.Trait);
        }

        SetPosition(worldPos, size);
    }

    /// <summary>
    /// 设置资源条提示，暂时地标提示也调用
    /// </summary>
    /// <param name="title"></param>
    /// <param name="desc"></param>
    /// <param name="worldPos"></param>
    /// <param name="size"></param>
    public void SetResourceBarData(string title, string desc, Vector3 worldPos, Vector2 size)
    {
        // Uses the resource-bar container in place of the normal content container.
        gameObject.SetActive(true);

        labelResourceBarTitle.text = title;
        labelResourceBarContent.text = desc;
        labelContent.transform.parent.gameObject.SetActive(false);
        labelResourceBarTitle.transform.parent.gameObject.SetActive(true);

        SetPosition(worldPos, size);
    }
	
    /// <summary>
    /// 设置位置
    /// </summary>
    /// <param name="size"></param>
    public void SetPosition(Vector3 Worldpos, Vector2 size)
    {
        Camera cam = UIManager.Instance.GetUICamera();

        // Viewport coordinates run from 0 to 1, with (0.5, 0.5) at the screen centre.
        Vector3 clickPos =cam.WorldToViewportPoint(Worldpos);

        mWidth =tipForm.width;

        if(labelContent.gameObject.activeInHierarchy)
        {
            // If neither content label is active, the frame keeps its previous height.
            tipForm.height = labelContent.height + distance;
        }
        else if(labelResourceBarContent.gameObject.activeInHierarchy)
        {
            tipForm.height = labelResourceBarContent.height + distance;
        }
        
        mHeight = tipForm.height;
        // Width comes from the root's manualWidth, while height comes from activeHeight.
        mScreenWidth = cam.transform.parent.GetComponent<UIRoot>().manualWidth;
        mScreenHeight = cam.transform.parent.GetComponent<UIRoot>().activeHeight;

        // Shifts viewport coordinates so the screen centre is 0, e.g. viewport x 0.9 with width
        // 1280 gives 512.
        Vector3 transformPosition = new Vector3((clickPos.x-0.5f) * mScreenWidth, (clickPos.y-0.5f) * mScreenHeight, 0);
        float x = transformPosition.x;

        // Keeps the frame on screen horizontally: with width 1280 and a 400-wide frame, x is
        // limited to ±440, so 512 becomes 440.
        if(x > 0 && (mScreenWidth - mWidth)/2 < x)
        {
            x = (mScreenWidth - mWidth)/2;
        }
        if(x < 0 && -(mScreenWidth - mWidth)/2 > x)
        {
            x = -(mScreenWidth - mWidth)/2;
        }

        float y = transformPosition.y;

        // 超过屏幕底部了，和单击的部件顶对齐
        if(y <= 0)
        {
            // The container's y acts as the frame's top edge, so adding half the widget height,
            // the pointer gap and the frame height puts the frame above the widget.
            y = y+size.y/2+pointHeight + mHeight;
            contentContainer.transform.localPosition = new Vector3(x, y, 0);
            SetPointBottom(Worldpos.x);
        }
        // 贴上面
        else if(y > 0 && y + mHeight + size.y/2 + pointHeight > mScreenHeight/2)
        {
            // Taken when the frame would pass the top, e.g. height 720, y 200, frame 150, widget
            // 80: 200+150+40+18 = 408 > 360, so the top goes to 200-40-18 = 142, below the widget.
            y = y-size.y/2-pointHeight;
            contentContainer.transform.localPosition = new Vector3(x, y, 0);
            SetPointTop(Worldpos.x);
        }
        // 贴下面
        else
        {
            y = y+size.y/2+pointHeight + mHeight;
            contentContainer.transform.localPosition = new Vector3(x, y, 0);
            SetPointBottom(Worldpos.x);
        }
    }

    /// <summary>
    /// Puts the pointer, unrotated, at the frame's top for a tip below its widget. The world
    /// position sets only the x; the y is then overwritten in local space.
    /// </summary>
    private void SetPointTop(float x) 
    {
        tipPoint.transform.position = new Vector3(x, 0, 0);
        tipPoint.transform.eulerAngles = Vector3.zero;
        tipPoint.transform.localPosition = new Vector3(tipPoint.transform.localPosition.x, -pointOffset, 0); 
    }

    /// <summary>
    /// Rotates the pointer 180 degrees and moves it to the frame's bottom for a tip above its
    /// widget; mHeight must already be set by SetPosition.
    /// </summary>
    private void SetPointBottom(float x) 
    {
        tipPoint.transform.position = new Vector3(x, 0, 0);
        tipPoint.transform.eulerAngles = new Vector3(0, 0, 180);
        tipPoint.transform.localPosition = new Vector3(tipPoint.transform.localPosition.x, -mHeight+pointOffset, 0); 
    }
}
