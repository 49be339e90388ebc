/*
 * Shows one side of a city battle: a header with the side's member count and page, the member now
 * fighting with its health and kills, and a paged list of members. SetUIData reads the current
 * city battle data from DataManager and rebuilds all of it. The arrow handlers only ask the
 * controller for another page. ShowKillNum and ShowHp animate the fighting member's kill badge and
 * health bar.
 */
using soldaNia.mProject.gameServer.protos;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class QHUI_CountryBattle_SideInfo : UIBase
{
    public UILabel headLabel;
    public UILabel pageLabel;
    public UILabel nameLabel;
    public UISprite headIcon;
    public UISprite countryIcon;
    public UIProgressBar progressBar;
    public QH_Grid grid;
    public GameObject teamItem;
    public GameObject killNum;
    public GameObject leftBtn;
    public GameObject rightBtn;

    /// <summary>
    /// Side shown by this panel, kept for ShowKillNum and for page requests.
    /// </summary>
    private Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide side;

    private SData_InBattleCityInfo cityInBattleInfo;
    private Sm_CountryWar_City_Info_In_Battle_Battling_Member battleingMember;
    private Sm_CountryWar_City_Info_In_Battle_Member_Page pageData;

    /// <summary>
    /// Local page cursor, bounded by totalPageNum. The arrows change it before they request the
    /// page.
    /// </summary>
    private int curPageNum;
    private int totalPageNum;

    private int cityId;

    public void SetUIData(Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide memberSide, int cityId)
    {
        this.side = memberSide;
        this.cityId = cityId;
        this.cityInBattleInfo = DataManager.Instance.data_CountryBattle.cityInBattleInfo;
        this.battleingMember = cityInBattleInfo.baseInfo.GetBattleingMember(memberSide);
        this.pageData = cityInBattleInfo.GetMembersPerPage(memberSide);
        string str = string.Empty;
        if (memberSide == Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide.ATTACK)
        {
            str = LanguageManager.GetValue("CountryBattle_Attack");
        }
        else if (memberSide == Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide.DEFEND)
        {
            str = LanguageManager.GetValue("CountryBattle_Defend");
        }
        // The localized header template receives the side's total member count. A side other than
        // attack or defend gets an empty template and so an empty header.
        headLabel.text = string.Format(str, pageData.sumMember);

        curPageNum = pageData.curPageNum;
        totalPageNum = pageData.sumPageNum;
        // Shown as current page over total, for example 2/5.
        pageLabel.text = pageData.curPageNum.ToString() + "/" + pageData.sumPageNum.ToString();

        headIcon.spriteName = GameCommon.GetPlayerHeadById(battleingMember.memberBaseInfo.memberIcon);

        // NPC members are named from their NPC id, players from their name buffer.
        string memberName = battleingMember.memberBaseInfo.npc ? QHUICtr_CountryBattle.GetNpcName(battleingMember.memberBaseInfo.npcId) : RuntimeCommon.GetStringByBuffer(battleingMember.memberBaseInfo.memberName);
        nameLabel.text = memberName;
        // The country value is shifted down by one to index the icon lookup.
        countryIcon.spriteName = GameCommon.GetHeroCountryIcon((int)battleingMember.memberBaseInfo.country - 1);
        // Health arrives as a percentage, so 75 becomes 0.75 on the bar.
        progressBar.value = battleingMember.hpPercent / 100.0f;
        SetKillNum(battleingMember.hasKilledNum);
        // Page arrows appear only when there is more than one page.
        leftBtn.SetActive(pageData.sumPageNum > 1);
        rightBtn.SetActive(pageData.sumPageNum > 1);
        InitMemberList(pageData, battleingMember);
    }

    /// <summary>
    /// Clears the grid, then adds the fighting member as row 0 and this page's waiting members as
    /// rows 1 onward.
    /// </summary>
    private void InitMemberList(Sm_CountryWar_City_Info_In_Battle_Member_Page data, Sm_CountryWar_City_Info_In_Battle_Battling_Member battlingMember)
    {
        Common.ClearChild(grid.gameObject);

        CreateBattlingMember(battlingMember, 0);

        for (var i = 0; i < data.members.Count; i++)
        {
            Sm_CountryWar_City_Info_In_Battle_Member member = data.members[i];
            CreateMember(member, i + 1);
        }

        grid.SetPosition();
    }

    /// <summary>
    /// Builds one waiting-member row: country text, name plus army caption, the wait status, and
    /// the own-row marker when the member id equals the player's id. Rows are named by zero-padded
    /// index, so row 3 is named 0003.
    /// </summary>
    private void CreateMember(Sm_CountryWar_City_Info_In_Battle_Member member, int i)
    {
        var armyId = member.armyId;

        GameObject obj = Instantiate(teamItem) as GameObject;
        obj.name = string.Format("{0:D4}", i);
        Common.AddChildToGameObject(grid.gameObject, obj);

        QHUI_CountryBattle_MemberItem item = obj.GetComponent<QHUI_CountryBattle_MemberItem>();

        string str1 = QHUICtr_CountryBattle.GetFormtatStr(member.memberCountry, GameCommon.GetCountryName((CountryType)member.memberCountry));
        string memberName = member.npc ? QHUICtr_CountryBattle.GetNpcName(member.npcId) : RuntimeCommon.GetStringByBuffer(member.memberName);
        string haste = string.Format(LanguageManager.GetValue("CountryBattle_TeamInfo2"), armyId);
        string str2 = memberName + haste;
        var isMe = RuntimeCommon.GetStringByBuffer(member.memberId) == DataManager.Instance.data_player.id;
        string str3 = LanguageManager.GetValue("Nation.War_Wait");
        item.SetUIData(str1, str2, str3, isMe);
    }

    /// <summary>
    /// Builds the same kind of row as CreateMember, but from the fighting member's base info and
    /// with the go-to-battle status.
    /// </summary>
    private void CreateBattlingMember(Sm_CountryWar_City_Info_In_Battle_Battling_Member battlingMember, int i)
    {
        GameObject obj = Instantiate(teamItem) as GameObject;
        obj.name = string.Format("{0:D4}", i);
        Common.AddChildToGameObject(grid.gameObject, obj);
        QHUI_CountryBattle_MemberItem item = obj.GetComponent<QHUI_CountryBattle_MemberItem>();
        string str1 = QHUICtr_CountryBattle.GetFormtatStr(battlingMember.memberBaseInfo.country, GameCommon.GetCountryName((CountryType)battlingMember.memberBaseInfo.country));
        string memberName = battlingMember.memberBaseInfo.npc ? QHUICtr_CountryBattle.GetNpcName(battlingMember.memberBaseInfo.npcId) : RuntimeCommon.GetStringByBuffer(battlingMember.memberBaseInfo.memberName);
        string haste = string.Format(LanguageManager.GetValue("CountryBattle_TeamInfo2"), battlingMember.memberBaseInfo.armyId);
        string str2 = memberName + haste;
        var isMe = RuntimeCommon.GetStringByBuffer(battlingMember.memberBaseInfo.memberId) == DataManager.Instance.data_player.id;
        string str3 = LanguageManager.GetValue("Nation.War_GoBattle");
        item.SetUIData(str1, str2, str3, isMe);
    }

    /// <summary>
    /// Hides the kill badge when the count is zero.
    /// </summary>
    public void SetKillNum(int count)
    {
        killNum.SetActive(count != 0);
        killNum.transform.FindChild("KillNum").GetComponent<UILabel>().text = count.ToString();
    }

    /// <summary>
    /// Shows a kill count one higher than the stored one and replays the badge's move and fade
    /// tweens from their starts. It reads the side stored by SetUIData, so SetUIData must run
    /// first.
    /// </summary>
    public void ShowKillNum(SData_InBattleCityInfo cityInBattleInfo)
    {
        var info = cityInBattleInfo.baseInfo.GetBattleingMember(this.side);
        var curNum = info.hasKilledNum + 1;
        this.killNum.SetActive(curNum != 0);
        this.killNum.transform.FindChild("KillNum").GetComponent<UILabel>().text = curNum.ToString();
        var logoMove = this.killNum.GetComponent<TweenPosition>();
        logoMove.tweenFactor = 0.0f;
        logoMove.Play();
        var alpha = this.killNum.GetComponent<TweenAlpha>();
        alpha.tweenFactor = 0.0f;
        alpha.Play();
    }

    public void ShowHp()
    {
        StartCoroutine(ShowCutHp());
    }

    /// <summary>
    /// Drains the bar by 0.05 every 0.02 seconds and clamps it at zero. A full bar empties in 20
    /// steps, about 0.4 seconds.
    /// </summary>
    IEnumerator ShowCutHp()
    {
        var percent = this.progressBar.value;
        while (percent > 0.0f)
        {
            yield return new WaitForSeconds(0.02f);
            percent -= 0.05f;
            if (percent <= 0.0f)
            {
                percent = 0.0f;
            }
            this.progressBar.value = percent;
        }
    }

    /// <summary>
    /// Does nothing on the first page; otherwise it steps back and requests that page for this side
    /// and city.
    /// </summary>
    private void OnLeftArrowClick()
    {
        if(curPageNum <= 1)
        {
            return;
        }
        curPageNum--;
        QHUICtr_CountryBattle.Instance.RequestPageMembers(this.side, this.cityId, curPageNum);
    }

    /// <summary>
    /// Does nothing on the last page; otherwise it steps forward and requests that page.
    /// </summary>
    private void OnRightArrowClick()
    {
        if (curPageNum >= totalPageNum)
        {
            return;
        }
        curPageNum++;
        QHUICtr_CountryBattle.Instance.RequestPageMembers(this.side, this.cityId, curPageNum);
    }
}
