using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The city whose battle is being watched: the member fighting on each side, a page of waiting
/// members per side, and the chat and battle report messages of the city.
/// </summary>
public class SData_InBattleCityInfo
{
    public class BaseInfo
    {
        public int curCityId;
        public QHDictionary<Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide, Sm_CountryWar_City_Info_In_Battle_Battling_Member> battlingMember =
            new QHDictionary<Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide, Sm_CountryWar_City_Info_In_Battle_Battling_Member>();

        public Sm_CountryWar_City_Info_In_Battle_Battling_Member GetBattleingMember(Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide side)
        {
            return battlingMember.ContainsKey(side) ? battlingMember[side] : null;
        }

        public void SetData(Sm_CountryWar_City_Info_In_Battle_Base data)
        {
            curCityId = data.curCityId;
            battlingMember.Clear();
            for (int i = 0; i < data.battlingMember.Count; i++)
            {
                battlingMember[data.battlingMember[i].memberSide] = data.battlingMember[i];
            }
        }
    }

    public BaseInfo baseInfo = new BaseInfo();
    public QHDictionary<Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide, Sm_CountryWar_City_Info_In_Battle_Member_Page> memberPages =
        new QHDictionary<Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide, Sm_CountryWar_City_Info_In_Battle_Member_Page>();
    public QHDictionary<int, Sm_CountryWar_City_Info_In_Battle_Message> msgs = new QHDictionary<int, Sm_CountryWar_City_Info_In_Battle_Message>();

    /// <summary>
    /// A side no page has come for yet gives an empty page.
    /// </summary>
    public Sm_CountryWar_City_Info_In_Battle_Member_Page GetMembersPerPage(Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide side)
    {
        if (!memberPages.ContainsKey(side))
        {
            Sm_CountryWar_City_Info_In_Battle_Member_Page page = new Sm_CountryWar_City_Info_In_Battle_Member_Page();
            page.memberSide = side;
            return page;
        }
        return memberPages[side];
    }

    public void SetData(Sm_CountryWar_City_Info_In_Battle_Info data)
    {
        if (data.baseInfo != null)
        {
            baseInfo.SetData(data.baseInfo);
        }
        for (int i = 0; i < data.memberPages.Count; i++)
        {
            SetMemberPage(data.memberPages[i]);
        }
        AddMsgs(data.msgs);
    }

    public void SetMemberPage(Sm_CountryWar_City_Info_In_Battle_Member_Page page)
    {
        memberPages[page.memberSide] = page;
    }

    public void AddMsgs(System.Collections.Generic.List<Sm_CountryWar_City_Info_In_Battle_Message> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            msgs[list[i].msgId] = list[i];
        }
    }

    /// <summary>
    /// Drops the messages of the city watched before, ahead of asking for another city.
    /// </summary>
    public void ClearMsgData()
    {
        msgs.Clear();
    }
}
