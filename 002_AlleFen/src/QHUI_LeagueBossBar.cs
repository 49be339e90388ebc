/*
 * Shows one league boss entry: its head sprite, its name found through the monster and hero
 * tables, and an HP bar and percentage from the cached league boss state. A dead boss is greyed,
 * marked, and ignores clicks. SetData takes the boss config and a position index, and a click
 * sends the message stored by SetEvent to a receiver, naming the method.
 */
using System;
using soldaNia.mProject.gameServer.protos;

[QHORM("qhui_bossprefab11.prefab")]
public class QHUI_LeagueBossBar : UIBase
{
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);
    public UISprite bossBarItem;          //列表图片 
    public UnityEngine.GameObject deadFlag;      //统一特效会安装到这个GameObject
    public UILabel bossBarName;           //boss名字

    public UISlider bossSlide;            //boss血条
    public UISprite bossBooldSlideBG;     //血条背景选中框
    public UILabel Bloodpercentage;      //血量文字

    public UnityEngine.GameObject bossSelectMask;        //选中框

    
    /// <summary>
    /// Set from the cached HP in SetData; it keeps its earlier value when SetData returns before
    /// the HP step.
    /// </summary>
    private bool _bossIsDead;

    public bool bossIsDead
    {
        get { return _bossIsDead; }
    }


    public void Start()
    {
        this.SetUnSelect();
    }

    public void SetData(QH_Data_ConsortiaBoss boss, int index)
    {
        // Clears the dead marker and the grey tint first, so a dead state from an earlier SetData
        // call does not carry over.
        this.deadFlag.SetActive(false);
        this.bossBarItem.color = UnityEngine.Color.white;

        //设置boss头像
        if (index < 0 || index >= boss.BossHead.Count)
        {
        }
        else
            this.bossBarItem.spriteName = boss.BossHead[index];

        // An index outside BattlePosition blanks the name and skips the HP update.
        if (index < 0 || index >= boss.BattlePosition.Count)
        {
            bossBarName.text = string.Empty;
        }
        else
        {
            // field2 of the battle position is the monster ID, used for the table lookups and to
            // find the boss in the cached HP list.
            int monsterId = boss.BattlePosition[index].field2;
            //设置boss名字
            
            QH_Data_PVEMonster pveMonster = TableManager.Instance.TablePVEMonster.GetElement(monsterId);
            if (pveMonster == null)
            {
                LogManager.Instance.LogError("Monster not found. monsterId: " + monsterId, new object[0]);
                this.bossBarName.text = monsterId.ToString();
                // A missing monster row shows the raw ID as the name and leaves the HP and dead
                // state untouched.
                return;
            }

            QH_Data_HeroBase hero = TableManager.Instance.TableHeroBase.GetElement(pveMonster.HeroId);
            if (hero == null)
            {
                LogManager.Instance.LogError("Hero not found. HeroId: " + pveMonster.HeroId, new object[0]);
                this.bossBarName.text = pveMonster.HeroId.ToString();
                return;
            }
            this.bossBarName.text = LanguageManager.GetValue(hero.NameKey);

            _bossIsDead = false;
            //设置boss血量
            SData_League_Boss boss1         = DataManager.Instance.data_League.boss;

            // Finds the cached boss by monster ID; HP over MaxHp gives the bar value, so 2500 of
            // 10000 shows 0.25 and "25.00%". If no entry matches, the bar and text keep their
            // earlier values.
            for (int i = 0; i < boss1.bossList.Length; i++)
            {
                if (boss1.bossList[i].bossId == monsterId)
                {
                    _bossIsDead = boss1.bossList[i].bossHp <= 0;
                    bossSlide.value = (float)boss1.bossList[i].bossHp / pveMonster.MaxHp;
                    Bloodpercentage.text = ((float)boss1.bossList[i].bossHp / pveMonster.MaxHp * 100).ToString("#0.00")+"%";
                    
                    if (bossSlide.value >= 0.5f)
                    {
                        bossBooldSlideBG.color = UnityEngine.Color.green;
                    }

                    if (bossSlide.value <= 0.5f)
                    {
                        bossBooldSlideBG.color = UnityEngine.Color.green;
                    }


                    break;

                }
            }
            if (this._bossIsDead)
            {
                this.deadFlag.SetActive(true);
                this.bossBarItem.color = UnityEngine.Color.gray;
            }
        }
    }

    public void SetEvent(UnityEngine.GameObject reciever, string function, object message)
    {
        this.mEventData.reciever = reciever;
        this.mEventData.function = function;
        this.mEventData.message = message;
    }

    public void OnClick()
    {
        // Dead bosses ignore clicks; the check reads the dead marker that SetData activates.
        if (this.deadFlag.activeInHierarchy)
        {
            return;
        }
        if (this.mEventData.reciever != null && !string.IsNullOrEmpty(this.mEventData.function))
        {
            this.mEventData.reciever.SendMessage(this.mEventData.function, this.mEventData.message);
        }
    }

    public void SetSelect()
    {
        this.bossSelectMask.SetActive(true);
    }

    public void SetUnSelect()
    {
        this.bossSelectMask.SetActive(false);
    }

    public void SetBossData()
    {
    }
}
