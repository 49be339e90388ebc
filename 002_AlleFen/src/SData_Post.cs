/*
 * Keeps the client's copy of the post ranking and the post shop, filled from Sm_CountryWarPost
 * messages through SetData. SetData uses the action to choose which of the player's own values to
 * take. It hands page and list data to SetRankPage, and then passes any shop block to SetMarket
 * whatever the action was. The lists are cleared and refilled in place, so anyone holding
 * rankList, topRankList or shopItemList sees the new contents in the same object.
 */
using System;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The post (officials) ranking: the player's rank and post, the page of ranks shown, the top
/// posts, the challenges left today, and the post shop.
/// </summary>
public class SData_Post
{
    /// <summary>
    /// Both page values start at 1 and change only when a message carries a positive nowPage, so
    /// neither reads 0.
    /// </summary>
    public int currentPage = 1;
    public int maxPage = 1;
    /// <summary>
    /// -1 while the player holds no rank.
    /// </summary>
    public int rank = -1;
    public int myPostId;
    public int lastChance;
    /// <summary>
    /// Copied from hasBuyPostTimes on a full sync, an updateLimit or a bought try.
    /// </summary>
    public int hasBuyChallegeTime;
    public QHList<RankPlayerInfo> rankList = new QHList<RankPlayerInfo>();
    public QHList<TopRankInfo> topRankList = new QHList<TopRankInfo>();

    public int PostShopId;
    public int hasRefreshShopTime;
    public DateTime lastRefreshTime;
    public QHList<PostShopItem> shopItemList = new QHList<PostShopItem>();

    /// <summary>
    /// Zero values are not on the wire, so each action only takes the parts it carries.
    /// </summary>
    public void SetData(Sm_CountryWarPost data)
    {
        switch (data.action)
        {
            case Sm_CountryWarPost.Action.RESP_SYNC_ALL:
            case Sm_CountryWarPost.Action.updateLimit:
                // A numero of 0 or less means the player is unranked and is stored as -1, matching
                // the field's default. For example, numero 0 gives rank -1 and numero 7 gives 7.
                rank = data.numero > 0 ? data.numero : -1;
                myPostId = data.postId;
                lastChance = data.battleTimes;
                hasBuyChallegeTime = data.hasBuyPostTimes;
                SetRankPage(data);
                break;
            case Sm_CountryWarPost.Action.RESP_SEARCH_PAGE_LEFT:
            case Sm_CountryWarPost.Action.RESP_SEARCH_RIGHT:
                SetRankPage(data);
                break;
            // Buying tries changes both the tries left and the count bought, while a fight in the
            // next case only changes the tries left.
            case Sm_CountryWarPost.Action.RESP_BUY_BATTLE_TIMES:
                lastChance = data.battleTimes;
                hasBuyChallegeTime = data.hasBuyPostTimes;
                break;
            case Sm_CountryWarPost.Action.RESP_GO_TO_BATTLE:
                lastChance = data.battleTimes;
                break;
        }

        // This check sits after the switch, so a shop block sent with any action, including
        // actions not listed above, refreshes the shop.
        if (data.marketInfo != null)
        {
            SetMarket(data.marketInfo);
        }
    }

    private void SetRankPage(Sm_CountryWarPost data)
    {
        // A nowPage of 0 means the message holds no page info, so the old page is kept. maxPage is
        // clamped to at least 1, so allCount 0 gives maxPage 1.
        if (data.nowPage > 0)
        {
            currentPage = data.nowPage;
            maxPage = Math.Max(data.allCount, 1);
        }

        // An empty left list normally keeps the page shown. A left page answer clears it even when
        // empty, so that answer with no players shows an empty page.
        if (data.left_playerInfo.Count > 0 || data.action == Sm_CountryWarPost.Action.RESP_SEARCH_PAGE_LEFT)
        {
            rankList.Clear();
            for (int i = 0; i < data.left_playerInfo.Count; i++)
            {
                Sm_CountryWarPost_Player_Left left = data.left_playerInfo[i];
                RankPlayerInfo info = new RankPlayerInfo();
                info.rank = left.numero;
                info.name = RuntimeCommon.GetStringByBuffer(left.playerName);
                info.postId = left.postId;
                rankList.Add(info);
            }
        }

        // Top posts are replaced only when the message sends some; an empty right list keeps the
        // old ones.
        if (data.right_playerInfo.Count > 0)
        {
            topRankList.Clear();
            for (int i = 0; i < data.right_playerInfo.Count; i++)
            {
                Sm_CountryWarPost_Player_Right right = data.right_playerInfo[i];
                TopRankInfo info = new TopRankInfo();
                info.postId = right.postId;
                info.name = RuntimeCommon.GetStringByBuffer(right.playerName);
                info.headId = right.icon;
                info.isRobot = right.isRobot;
                topRankList.Add(info);
            }
        }
    }

    private void SetMarket(Sm_CountryWarPost_Market market)
    {
        PostShopId = market.goodBzId;
        hasRefreshShopTime = market.hasRefreshTimes;
        // The numeric timestamp goes through its string form into TimeUtils.GetDateTime.
        lastRefreshTime = TimeUtils.GetDateTime(market.lastRefreshTime.ToString());
        shopItemList.Clear();
        for (int i = 0; i < market.goods.Count; i++)
        {
            Sm_CountryWarPost_Goods goods = market.goods[i];
            PostShopItem item = new PostShopItem();
            item.id = goods.id;
            item.idx = goods.idx;
            item.num = goods.count;
            item.state = goods.status;
            shopItemList.Add(item);
        }
    }
}
