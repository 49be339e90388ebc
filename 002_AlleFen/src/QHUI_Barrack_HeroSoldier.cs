/*
 * A barracks list entry for one hero. SetUIData draws the hero head, name, troop type icon,
 * soldier count and soldier level, and lights the red mark when the hero can add or upgrade
 * soldiers. Clicks are forwarded through SendMessage to the receiver stored by SetEvent.
 */
using UnityEngine;

//兵营主界面
public class QHUI_Barrack_HeroSoldier : UIBase
{
    public GameObject heroHead;
    public UILabel heroName;
    public UISprite iconSprite;
    public UILabel countLabel;
    public UILabel lvLabel;

    public GameObject redMark;

    private SData_Hero data;
    ///////////////////////////// UI
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    //设置数据
    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    public void SetUIData(SData_Hero data)
    {
        this.data = data;
        // The head is set before the table lookup, so it still updates when the row is missing,
        // while the other labels keep their previous text.
        QHUI_HeroHead heroHeadScript = heroHead.GetComponent<QHUI_HeroHead>();
        heroHeadScript.SetData(data);
        AlleFen.QHDictionary<int, QH_Data_HeroBase> heroCsv = TableManager.Instance.TableHeroBase.Datas();
        if (!heroCsv.ContainsKey(data.tableID))
        {
            LogManager.Instance.LogError("TableManager.Instance.TableHeroBase.Datas() not contain data.tableID");
            return;
        }
        QH_Data_HeroBase heroBase = heroCsv[data.tableID];
        heroName.text = LanguageManager.GetValue(heroBase.NameKey);
        iconSprite.spriteName = GameCommon.GetHeroTypeIcon(data);
        countLabel.text = "X" + data.soldierNum;
        lvLabel.text = "LV." + data.soldierLevel;

        redMark.gameObject.SetActive((SData_NewBarracks.CanAddSoldier(data) || SData_NewBarracks.CanUpgradeSoldier(data)) ? true : false);
    }

	/// <summary>
    /// 点击
	/// </summary>
	public void OnClick()
	{
		if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
		{
			mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
		}
	}

    /// <summary>
    /// Checks in order: add slots left in the hero row's AddSoliderResource, owned against required
    /// item count (field1 item id, field2 amount), then hero level against the soldier row's
    /// AddSoliderLevel entry; the first failure returns false. The AddSoliderLevel lookup needs
    /// that list to be at least as long as AddSoliderResource.
    /// </summary>
    bool CanAddSoldier()
    {
        AlleFen.QHDictionary<int, QH_Data_HeroBase> heroCsv = TableManager.Instance.TableHeroBase.Datas();
        QH_Data_HeroBase heroBase = heroCsv[data.tableID];
        
        if (data.increaseSoldierTime >= heroBase.AddSoliderResource.Count)
        {
            return false;
        }

        Int2 value = heroBase.AddSoliderResource[data.increaseSoldierTime];
        ItemBase item = new ItemBase(value.field1);
        
        int haveNum = DataManager.Instance.data_itemBag.GetNormalItemNum(value.field1);
        int needNum = value.field2;
        if (haveNum < needNum)
        {
            return false;
        }
        QH_Data_NewBarrracks newBarracks = TableManager.Instance.TableNewBarrracks.GetElement(data.soldierId);
        Int2 needLevel = newBarracks.AddSoliderLevel[data.increaseSoldierTime];
        if (data.level < needLevel.field1)
        {
            return false;
        }
        return true;
    }
}
