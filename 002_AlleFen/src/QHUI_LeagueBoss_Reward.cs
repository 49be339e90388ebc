/*
 * A reward popup that lists item icons with their counts in a grid, with a receive button: state 1
 * shows it enabled, and states 0 and 2 show the disabled one. SetUIData rebuilds the grid,
 * clicking an item opens its tip, and OK closes the window before running the callback set by
 * SetEvent, if there is one.
 */
using AlleFen.Utils;
using UnityEngine;

[QHORM("qhui_legueboss_reward.prefab")]
public class QHUI_LeagueBoss_Reward : UIBase
{
    private EventRecieverData eventData;
    /// <summary>
    /// Language keys, looked up only once, in OnStart, while isUIInitialized is false.
    /// </summary>
    public string titleKey = "ConsortiaBoss.Reward_Title";
    public string textKey = "ConsortiaBoss.Reward_Txt1";
    public string normalButtonKey = "Consortia.Button_Receive";
    public string disabledButtonKey = "Consortia.Button_Receive";
    public UILabel titleTextLabel;      //标题
    public UILabel textLabel;           //文本
    public UnityEngine.GameObject btnNormal;
    public UILabel btnTextLabel;
    public UnityEngine.GameObject btnDisabled;
    public UILabel btnDisabledLabel;

    public QH_Grid grid;
    public UnityEngine.GameObject ui_ItemObj;

    public struct ItemIdAndCount
    {
        public int id;
        public int count;
    }

    public override void OnStart()
    {
        if (!this.isUIInitialized)
        {
            this.titleTextLabel.text = LanguageManager.GetValue(this.titleKey);
            this.textLabel.text      = LanguageManager.GetValue(this.textKey);
            this.btnTextLabel.text   = LanguageManager.GetValue(this.normalButtonKey);
            this.btnDisabledLabel.text = LanguageManager.GetValue(this.disabledButtonKey);
            this.btnDisabled.SetActive(false);
        }
        base.OnStart();
    }

    public void SetUIData(ItemIdAndCount[] items)
    {
        // Removes the old children first so repeated calls do not pile up items; each new item is
        // named after its index.
        Common.ClearChild(this.grid.gameObject);
        for (int i = 0; i < items.Length; i++)
        {
            ItemBase itembase = new ItemBase(items[i].id);
            itembase.size = items[i].count;
            GameObject item = Instantiate(ui_ItemObj) as GameObject;
            item.name = i.ToString();
            QHUI_Item g_item = item.GetComponent<QHUI_Item>();
            g_item.SetData(itembase);
            // An item click calls OpenTips on this object by name and passes the item's
            // GameObject, whose ItemBase, position and size place the tip.
            g_item.SetEvent(base.gameObject, "OpenTips",item);
            Common.AddChildToGameObject(grid.gameObject, item);
        }
        grid.SetPosition();
    }

    public void SetState(int state)
    {
        // Any other state value leaves both buttons as they were.
        switch (state)
        {
            case 0:
                this.btnNormal.SetActive(false);
                this.btnDisabled.SetActive(true);
                break;
            case 1:
                this.btnNormal.SetActive(true);
                this.btnDisabled.SetActive(false);
                break;
            case 2:
                this.btnNormal.SetActive(false);
                this.btnDisabled.SetActive(true);
                break;
            default:
                break;
        }
    }

    public void SetEvent(UnityEngine.GameObject receiver, string function, object data)
    {
        this.eventData = new EventRecieverData(receiver, function, data);
    }
    private void OpenTips(GameObject obj)
    {
        ItemBase item = obj.GetComponent<QHUI_Item>().mItem;
        Common.StartCoroutine(GameCommon.PushTips(item, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }
    public void OnClickOkBtn()
    {
        // The window is closed before the callback runs, and with no event set it only closes.
        UIManager.Instance.CloseUIWindow(UITYPE.LeagueBossReward);
        if (eventData == null)
            return;
        eventData.Call();
    }

    public void OnClickCloseBtn() 
    {

        UIManager.Instance.CloseUIWindow(UITYPE.LeagueBossReward);
    }
}
