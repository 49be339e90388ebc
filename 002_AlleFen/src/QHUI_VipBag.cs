/*
 * A window for the VIP bag activity. OnStart hands the content to QHUI_Activity_Templete1 with
 * group 3 and sets the title. While enabled, the window listens for OnGetAward_Activities. Each
 * award event walks awardList: ids in [410000, 420000) open the hero animation, and every other id
 * gets a green toast.
 */
using System.Collections.Generic;




using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class QHUI_VipBag : UIBase
{
    public GameObject templet;
    public GameObject mToaster;
    public UILabel labelTitle;
    /// <summary>
    /// Set in SetData, which OnStart calls; ShowToaster reads it, so an award event before OnStart
    /// finds it null.
    /// </summary>
    private SData_Activities data_Activities;

    #region 服务器消息
    public override void OnEnable()
    {
        EventManager.Instance.OnGetAward_Activities += ReponseGeAward;
    }
    public override void OnDisable()
    {
        EventManager.Instance.OnGetAward_Activities -= ReponseGeAward;
    }
    #endregion
    public override void OnStart()
    {
        SetData();
        labelTitle.text = LanguageManager.GetValue("ActivityTitle.03");
    }

    public void SetData()
    {
        data_Activities = DataManager.Instance.data_Activities;
        // The template draws the activity for group 3 itself, which is why this window holds no
        // grid.
        templet.GetComponent<QHUI_Activity_Templete1>().SetUIData(3);
    }

    public void OnCloseThis()
    {
        //关闭这个界面
        UIManager.Instance.CloseUIWindow(UITYPE.VipBag);     
    }

    private void ReponseGeAward()
    {
        ShowToaster();
    }

    /// <summary>
    /// Looks up the hero's table row and passes it, together with the isConvert flag, to the
    /// animation window, but only if that window opens and its script is found.
    /// </summary>
    private void OpenGetHero(int id, bool flag)
    {
        QH_Data_HeroBase data = TableManager.Instance.TableHeroBase.GetElement(id);
        if (UIManager.Instance.OpenUIWindow(UITYPE.TAVERNGETHERO, SHOW_EFFECT.NONE))
        {
            //开启英雄动画
            QHUI_Tavern_GetHero script = UIManager.Instance.GetWindowScript<QHUI_Tavern_GetHero>(UITYPE.TAVERNGETHERO);
            if (script != null)
            {
                script.SetData(data, flag);//数据要实时的取出来
            }
        }
    }

    private void ShowToaster()
    {
        //弹出领取物品toaster
        List<Sm_Activities_IdAndCount> propList = new List<Sm_Activities_IdAndCount>();
        QHUI_ToasterManager toaster = mToaster.GetComponent<QHUI_ToasterManager>();
        for (int i = 0; i < data_Activities.awardList.Count; i++)
        {
            Sm_Activities_IdAndCount data = data_Activities.awardList[i];
            // Heroes use the same id range as in the first-recharge window and open an animation
            // instead of a toast.
            if (data.id >= 410000 && data.id < 420000)
            {
                OpenGetHero(data.id, data.isConvert);
            }
            else
            {
                QHList<Int2> getItems = new QHList<Int2>();
                Int2 getItem = new Int2(data.id, data.count);
                getItems.Add(getItem);

                toaster.SetLabelColor(Color.green);
                toaster.AddGetItemToster(getItems);

            }
        }
    }


}
